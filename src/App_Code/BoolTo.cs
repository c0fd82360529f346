namespace InfragistsReports_TextFilesController
{
    public class BoolTo
    {
        public static bool BT(int value)
        {
            return value == 1;
        }
    }
}
