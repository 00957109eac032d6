/*
 * Stores three T/L integer pairs, all zero until a caller assigns them.
 */
namespace KalimbaScore
{
    public class Envelope
    {
        public int T1;
        public int L1;
        public int T2;
        public int L2;
        public int T3;
        public int L3;
    }
}
