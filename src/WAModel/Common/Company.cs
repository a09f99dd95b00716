/*
 * Holds one company's Id, Status and Recommended flag.
 */
namespace QuasaLia.WAModel.Common
{
    public class Company
    {
        public int Id { get; set; }

        public string Status { get; set; }

        public bool Recommended { get; set; }
    }
}
