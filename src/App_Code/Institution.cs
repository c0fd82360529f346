namespace FuelMgmtReports
{
    public class Institution
    {
    }
}
