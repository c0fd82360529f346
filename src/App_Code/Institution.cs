namespace FuelMgmtReports
{
    public class Institution
    {
        public string college_code;
        public string institution_name;
    }
}
