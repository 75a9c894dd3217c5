// Stand-in for the device checker the patch reads (HWChecker): the free storage and whether the connection
// is Wi-Fi. By default the device is on Wi-Fi with plenty of space; tests set the values.
namespace NPatch
{
    public class HWChecker
    {
        private static HWChecker _instance;

        public static HWChecker Instance
        {
            get { return _instance ?? (_instance = new HWChecker()); }
        }

        public long FreeSpaceAsMegaByte = 64 * 1024;
        public bool IsWifiConnection = true;
    }
}
