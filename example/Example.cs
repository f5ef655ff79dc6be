/*
 * Creates an OS-info control, prints the text GetOSInfo writes back, then sets and prints
 * AutoSize.
 */
using System;
using LorveTec;

class Example
{
    static void Main()
    {
        IKTSOSInfoControl control = new KTSOSInfoControl();
        string text = "";
        control.GetOSInfo(ref text);
        Console.WriteLine(text);
        control.AutoSize = true;
        Console.WriteLine(control.AutoSize);
    }
}
