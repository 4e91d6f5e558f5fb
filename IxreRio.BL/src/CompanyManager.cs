/*
 * Reads and saves the single company record through CompanyDA, returning its results unchanged.
 */
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class CompanyManager
    {
        public static Company Get()
        {
            return CompanyDA.Get();
        }


        public static int Save(Company company)
        {
            return CompanyDA.Save(company);
        }
    }
}
