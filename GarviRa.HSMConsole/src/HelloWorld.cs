/*
 * Prints a greeting on each Hello call; nothing moves _s off 0, so every call prints.
 */
using System;

namespace GarviRa.HSMConsole {
#region factory
  // auto generated type
  public class HelloWorld {
 #region instance
    public HelloWorld() {
      _s = 0;
    }
 #endregion
 #region method Hello
    public virtual void Hello() {
      if (_s==0) {
        Console.WriteLine("Hello Ixnedex HSM !");
      } else
      return;
    }
 #endregion
 // private data
    int _s;
  }
 #endregion
}
