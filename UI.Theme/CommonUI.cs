namespace UI.Theme
{
    /// <summary>
    /// Names shared by the program's parts; the repositories name their folder and files after
    /// ApplicationTitle.
    /// </summary>
    public static class CommonUI
    {
        public const string ApplicationTitle = "Backlink Refresh";
    }
}
