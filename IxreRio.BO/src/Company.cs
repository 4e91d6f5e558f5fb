namespace IxreRio.BO
{
    /// <summary>
    /// Represents the details of the company using the program, shown on reports
    /// </summary>
    public class Company
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string ContactName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Town { get; set; }
        public string County { get; set; }
        public string Postcode { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        public string WebsiteUrl { get; set; }
        /// <summary>
        /// Name, address, contact and telephone as one text, built when the company is loaded
        /// </summary>
        public string AddressString { get; set; }
    }
}
