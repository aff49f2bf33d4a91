using System.Threading;
using System.Windows.Forms;

namespace DormeNix
{
    public delegate void GetResultsDelegate(string queryid);

    /// <summary>
    /// Polls for the results of a client query on a background thread: waits the interval in
    /// seconds, hands the query ID to the form's delegate, adds the increment to the wait, and
    /// does this iteration times; then hands it "ended".
    /// </summary>
    public class QueryThread
    {
        private readonly Control form;
        private readonly GetResultsDelegate getResults;
        private readonly string queryId;
        private readonly int interval;
        private readonly int increment;
        private readonly int iteration;

        public QueryThread(Control form, GetResultsDelegate getResults, string queryId, int interval, int increment, int iteration)
        {
            this.form = form;
            this.getResults = getResults;
            this.queryId = queryId;
            this.interval = interval;
            this.increment = increment;
            this.iteration = iteration;
        }

        public void RunProcess()
        {
            int wait = interval;
            for (int i = 0; i < iteration; i++)
            {
                Thread.Sleep(wait * 1000);
                form.Invoke(getResults, queryId);
                wait += increment;
            }
            form.Invoke(getResults, "ended");
        }
    }
}
