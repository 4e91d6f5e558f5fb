/*
 * Pairs an integer ID with SQL text, set through the two-argument constructor or properties.
 */
namespace IxreRio.BO
{
    public class SQLSearch
    {
        public int ID { get; set; }
        public string SQL { get; set; }

        public SQLSearch()
        { }

        public SQLSearch(int id, string sql)
        {
            this.ID = id;
            this.SQL = sql;
        }
    }
}
