using System.Windows.Controls;
using System.Windows.Shapes;

namespace Dynacom.MyControls
{
    /// <summary>
    /// One seven-segment digit. Calendar sets segmentValue to a single digit 0 to 9; any other
    /// value lights no segment.
    /// </summary>
    public partial class SevenSegmentControl : UserControl
    {
        /// <summary>
        /// Lit segments per digit, one bit per segment in the order a (top), b, c, d (bottom), e,
        /// f, g (middle).
        /// </summary>
        private static readonly int[] _digitSegments = { 0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07, 0x7F, 0x6F };

        private int _segmentValue;

        public SevenSegmentControl()
        {
            InitializeComponent();
            segmentValue = 0;
        }

        public int segmentValue
        {
            get { return _segmentValue; }
            set
            {
                _segmentValue = value;
                int mask = (value >= 0 && value <= 9) ? _digitSegments[value] : 0;
                Rectangle[] segments = { segmentA, segmentB, segmentC, segmentD, segmentE, segmentF, segmentG };
                for (int i = 0; i < segments.Length; i++)
                {
                    segments[i].Opacity = ((mask >> i) & 1) == 1 ? 1.0 : 0.1;
                }
            }
        }
    }
}
