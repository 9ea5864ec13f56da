/*
 * Checks that HtmlTemplate.GetCSS writes the Colors values current at call time. The test sets one
 * static color, checks both button rules in the CSS, and restores the old value in finally, so
 * other tests see it unchanged.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using GarviRa.HSMLib;

namespace GarviRa.HSMTests
{
    [TestClass]
    public class HtmlTemplateTest
    {
        [TestMethod]
        public void GetCSSWritesTheCurrentColors()
        {
            string before = Colors.OperationPossibleColor;
            try
            {
                Colors.OperationPossibleColor = "123456";
                string css = HtmlTemplate.GetCSS();
                StringAssert.Contains(css, ".btn_active { color: #123456;");
                StringAssert.Contains(css, ".btn_inactive { color: #" + Colors.OperationImpossibleColor + ";");
            }
            finally
            {
                Colors.OperationPossibleColor = before;
            }
        }
    }
}
