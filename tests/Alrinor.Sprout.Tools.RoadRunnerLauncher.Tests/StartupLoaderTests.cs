/*
 * Exercises the launcher's embedded-assembly loader through reflection, because both the loader
 * type and its methods are non-public. One test encrypts a real assembly with AES under the key
 * derived from its name and expects the loader to decrypt it and load it. The other expects an
 * assembly the loader does not know to be left unresolved.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using Alrinor.Sprout.Utility;
using Bootstrap;
using Xunit;

public class StartupLoaderTests
{
    private static object NewLoader(byte[] initVector)
    {
        // GetField without binding flags finds only public fields, so initVector has to stay
        // public on the nested type for this lookup to work.
        Type loaderType = typeof(StartupLoader).GetNestedType("EmbeddedAssemblyLoader", BindingFlags.NonPublic);
        object loader = Activator.CreateInstance(loaderType);
        loaderType.GetField("initVector").SetValue(loader, initVector);
        return loader;
    }

    private static object Call(object loader, string method, params object[] args)
    {
        return loader.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(loader, args);
    }

    [Fact]
    public void BundledAssemblyIsDecryptedWithTheKeyOfItsNameAndLoaded()
    {
        string name = typeof(EncryptionUtils).Assembly.GetName().Name;
        byte[] plain = File.ReadAllBytes(typeof(EncryptionUtils).Assembly.Location);
        byte[] iv = new byte[16];
        // A fixed seed gives the same IV on every run, and the loader is given this same IV so
        // that it can decrypt.
        new Random(7).NextBytes(iv);
        byte[] encrypted;
        using (Aes aes = Aes.Create())
        using (ICryptoTransform encryptor = aes.CreateEncryptor(StartupLoader.DeriveKey(name), iv))
        {
            encrypted = encryptor.TransformFinalBlock(plain, 0, plain.Length);
        }

        Assembly loaded = (Assembly)Call(NewLoader(iv), "DecryptAndLoadAssembly", name, new MemoryStream(encrypted));

        Assert.Equal(name, loaded.GetName().Name);
        Assert.NotNull(loaded.GetType("Alrinor.Sprout.Utility.EncryptionUtils"));
    }

    [Fact]
    public void OtherAssembliesAreLeftToDefaultProbing()
    {
        object loader = NewLoader(new byte[16]);

        // A null result lets the runtime go on probing by its default rules.
        Assert.Null(Call(loader, "ResolveAssembly", null, new ResolveEventArgs("Some.Other.Assembly, Version=1.0.0.0")));
    }
}
