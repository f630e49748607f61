/*
 * Reads an image file's bytes and formats them as Base64 with a content type found in the registry
 * under the file's extension. The result is null if reading fails, and the content type falls back
 * to the octet-stream resource.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Web;
using Alrinor.Sprout.Reporting.Properties;

namespace Alrinor.Sprout.Reporting
{
    public class ImageToBase64Converter
    {
        public static string ConvertImage(string selectedFile)
        {
            string b4Str = null;
            try
            {
                byte[] b4 = File.ReadAllBytes(selectedFile);
                b4Str = string.Format(Resources.ConvertImageTemplate, GetContentType(selectedFile), Convert.ToBase64String(b4));
            }
            catch
            {
                // Any exception, such as a missing file, gives null instead of propagating.
                b4Str = null;
            }
            return b4Str;
        }
        public static string GetContentType(string fname)
        {
            string res = Resources.ContentTypeOctetStream;
            try
            {
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey(Path.GetExtension(fname));
                // A key without the content-type value throws on ToString, and the catch restores
                // the fallback.
                if (rk != null)
                    res = rk.GetValue(Resources.ContentType).ToString();
            }
            catch { res = Resources.ContentTypeOctetStream; }
            return res;
        }
    }
}
