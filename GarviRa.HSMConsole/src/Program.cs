/*
 * Runs each demo machine in turn and prints its output; RunPattern1 feeds random bits to Pattern1
 * and reports how often the pattern appears.
 */
using System;

namespace GarviRa.HSMConsole {
  public class Program {

    static void Main(string[] args)
    {
      RunHelloWorld();
      RunGenerics1();
      RunSwitch();
      RunPattern1();
    }

    private static void RunPattern1()
    {
      Random r = new Random();
      for (int i = 0; i < 5; i++) {
        int samples = 5 * 1000 * 1000;
        Pattern1 p = new Pattern1();
        for (int j = 0; j < samples; j++) {
          // Each bit is 0 or 1 with roughly equal chance, so 01100 ends at a given position about
          // once in 32 and the printed rate sits near 3.1%.
          int bit = r.NextDouble() > 0.5 ? 1 : 0;
          p.list.Add(bit);
          if (bit == 0) p.p0();
          else p.p1();
          // Keeps only the last 10 bits in the list.
          if (p.list.Count > 10) p.list.RemoveAt(0);
        }
        Console.WriteLine(p.count + " / " + samples + " " + ((double)p.count / samples).ToString("P"));
      }
    }

    private static void RunSwitch()
    {
      var t = new Switch();
      for (int i = 0; i < 20; i++) t.Test();
    }

    static void p_OnChange(Object source, int p){
      Console.WriteLine("======> EVENT " + p);
    }

    static void RunHelloWorld()
    {
      HelloWorld hw = new HelloWorld();
      hw.Hello();
      hw.Hello();
      hw.Hello();
    }
    
    static void RunGenerics1()
    {
      Generics1<double,bool> nf = new Generics1<double,bool>();
      nf.Foo(1.1);
      nf.Bar(false);
    }
  }
}
