/*
 * A two-state toggle that starts in state 0; each call to M0 flips it to the other state, so calls
 * alternate 0→1→0.
 */
namespace Machines.Samples
{
    public class Demo1
    {
        int _s; // Current operative state.

        public Demo1()
        {
            _s = 0;
        }
        public void M0()
        {
            switch (_s)
            {
                case 0:
                    _s = 1;
                    break;
                case 1:
                    _s = 0;
                    break;
            }
        }
    }
}
