/*
 * A two-state machine where a positive price alternately prints the counter and resets the state,
 * so output appears on every second positive price; zero or negative prices change nothing. M0
 * adds one to the counter, which starts at 500, in either state.
 */
using System;
namespace Machines.Samples
{
    public class Demo6
    {
        int _s; // Current operative state.
        int v;
        public Demo6()
        {
            _s = 0;
            v = 500;
        }
        public void OnPrice(double price)
        {
            switch (_s)
            {
                case 0:
                    if (price > 0.0d)
                    {
                        // After two M0 calls, v is 502 and this prints <<502>>.
                        Console.WriteLine(Test(v)); // signal(s) to display
                        _s = 1;
                    }
                    break;
                case 1:
                    if (price > 0.0d)
                    {
                        _s = 0;
                    }
                    break;
            }
        }
        public void M0()
        {
            switch (_s)
            {
                case 0:
                case 1:
                    v++;
                    break;
            }
        }
        string Test(int p)
        {
            return "<<" + p + ">>";
        }
    }
}
