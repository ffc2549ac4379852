/*
 * Groups the numeric codes for conversion choices; every member has an explicit integer, and each
 * enum uses -1 for Default.
 */
namespace _5DtoRGBbatch
{
    public class Enums
    {
        public enum Compression
        { 
            /// <summary>
            /// Values are explicit and out of declaration order, so moving lines changes nothing
            /// but renumbering does.
            /// </summary>
            AvidDNxHD_175Mbps=2, 
            AvidDNxHD_115Mbps=3, 
            AvidDNxHD_36Mbps=4, 
            Uncompressed10bit422=1, 
            Uncompressed8bit422=0, 
            QuickTime_RLE_Animation=5, 
            HuffYUV_RGB=6, 
            Default=-1 
        };
        public enum Container
        {
            MOV=0, AVI=1, Default=-1
        };
        public enum DecodingMatrix
        {
            BT_601=0, BT_709=1, Default=-1
        };
        public enum LumminanceRange
        {
            FullRange=0, BroadcatsRange=1, Default=-1
        };
    }
}
