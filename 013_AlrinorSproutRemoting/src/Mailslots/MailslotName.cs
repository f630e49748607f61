namespace Alrinor.Sprout.Remoting.Mailslots
{
    /// <summary>
    /// Mailslot naming. Job clients register full local names (\\.\mailslot\...), so the root that
    /// a listener puts in front of a registered name is empty.
    /// </summary>
    public static class MailslotName
    {
        public const string RootPath = "";
    }
}
