namespace DormeNix
{
    /// <summary>
    /// One answer of a client query as JsonToTable and XMLToTable read it.
    /// </summary>
    public class QueryResult
    {
        public int ComputerID { get; set; }
        public string ComputerName { get; set; }
        public string Result { get; set; }
        public string ResponseTime { get; set; }
        public string IsFailure { get; set; }
        public string SubQueryID { get; set; }
    }
}
