namespace ZENRIVEX
{
    /// <summary>
    /// Texts shared by the forms; imported with "using static".
    /// </summary>
    public static class Strings
    {
    }

    /// <summary>
    /// Application data of the EM100 connections; imported with "using static".
    /// </summary>
    public static class ConnectionAppData
    {
        public const string csv_filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
    }

    /// <summary>
    /// Application data of the TR2 connections; imported with "using static".
    /// </summary>
    public static class TR2_ConnectionAppData
    {
    }
}
