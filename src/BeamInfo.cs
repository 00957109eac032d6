/*
 * Six beam flags per instance; only Beam2right and ShortBeam2right start true.
 */
namespace KalimbaScore
{
    public class BeamInfo
    {
        public bool Beam1left;
        public bool Beam1right;
        public bool Beam2left;
        public bool Beam2right = true;
        public bool ShortBeam2left;
        public bool ShortBeam2right = true;
    }
}
