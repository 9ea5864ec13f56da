using Microsoft.VisualStudio.TestTools.UnitTesting;
using GarviRa.HSMConsole;

namespace GarviRa.HSMTests
{
    [TestClass]
    public class UnitTest1
    {
        public UnitTest1()
        {
        }

        private TestContext testContextInstance;

        /// <summary>
        ///Получает или устанавливает контекст теста, в котором предоставляются
        ///сведения о текущем тестовом запуске и обеспечивается его функциональность.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        [TestMethod]
        public void TestMethod1()
        {
            // Three identical calls to F are expected to leave k at 3, so each F must add exactly
            // one through local handling with no state change resetting the counter.
            TestLocal1 o = new TestLocal1();
            o.F();
            o.F();
            o.F();
            Assert.AreEqual(3, o.k);
        }

        [TestMethod]
        public void TestMethod2()
        {
            // Six K and three F calls must end with k at 2; the assertion depends on this exact
            // order of events.
            TestSwitch1 q = new TestSwitch1();
            q.K();
            q.K();
            q.F();
            q.K();
            q.F();
            q.K();
            q.K();
            q.F();
            q.K();
            Assert.AreEqual(2, q.k);
        }

        [TestMethod]
        public void TestMethod3()
        {
            // 01100 occurs twice in 011011001100: after 0110 and after a match, a 1 keeps 01.
            Pattern1 p = new Pattern1();
            foreach (char bit in "011011001100")
            {
                if (bit == '0') p.p0();
                else p.p1();
            }
            Assert.AreEqual(2, p.count);
        }
    }
}
