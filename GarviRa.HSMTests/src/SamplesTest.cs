/*
 * Runs two compiled sample machines. Demo1's M0 is checked to flip the private _s between 0 and 1
 * through reflection. Demo6 runs a sequence of OnPrice and M0 calls while Console.Out is
 * redirected to a StringWriter, and the exact printed lines are compared. The original writer is
 * restored in finally because Console.Out is process-wide.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Machines.Samples;

namespace GarviRa.HSMTests
{
    [TestClass]
    public class SamplesTest
    {
        [TestMethod]
        public void Demo1FlipsAndDemo6PrintsOnEachEntryToState1()
        {
            // Demo1 shows no state of its own, so its field is read.
            Demo1 d1 = new Demo1();
            FieldInfo s = typeof(Demo1).GetField("_s", BindingFlags.NonPublic | BindingFlags.Instance);
            d1.M0();
            // GetValue returns the int boxed; AreEqual on objects compares with Equals, so it
            // matches the boxed 1.
            Assert.AreEqual(1, s.GetValue(d1));
            d1.M0();
            Assert.AreEqual(0, s.GetValue(d1));

            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Demo6 d6 = new Demo6();
                d6.OnPrice(-1.0);
                d6.OnPrice(2.0);
                d6.M0();
                d6.OnPrice(0.0);
                d6.OnPrice(3.0);
                d6.OnPrice(4.0);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.AreEqual("<<500>>" + Environment.NewLine + "<<501>>" + Environment.NewLine, output.ToString());
        }
    }
}
