namespace GalreNix
{
    /// <summary>
    /// The Editted flag of a row: rows changed on the device carry EditLocalStateEditted until the
    /// server has taken them, then 0.
    /// </summary>
    public enum EditFieldState
    {
        EditLocalStateEditted = 1
    }
}
