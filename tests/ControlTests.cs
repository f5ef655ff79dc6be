/*
 * Checks the control and its AxHost wrapper. GetOSInfo's by-ref text must contain the kernel
 * release, and AutoSize must read back each value written. A wrapper whose ActiveX control was
 * never created must throw InvalidActiveXStateException from GetOSInfo and from both reading and
 * writing CtlAutoSize.
 */
using System.IO;
using System.Windows.Forms;
using AxLorveTec;
using LorveTec;
using Xunit;

public class ControlTests
{
    [Fact]
    public void GetOSInfoReplacesTheTextWithTheSystemDescription()
    {
        IKTSOSInfoControl control = new KTSOSInfoControl();
        string text = "start";
        control.GetOSInfo(ref text);
        // Reading /proc/sys/kernel/osrelease ties this test to a Linux host, and Trim drops the
        // file's trailing newline before matching.
        Assert.Contains(File.ReadAllText("/proc/sys/kernel/osrelease").Trim(), text);
    }

    [Fact]
    public void AutoSizeReadsWhatWasSet()
    {
        IKTSOSInfoControl control = new KTSOSInfoControl();
        control.AutoSize = true;
        Assert.True(control.AutoSize);
        control.AutoSize = false;
        Assert.False(control.AutoSize);
    }

    [Fact]
    public void WrapperWithoutCreatedControlRefusesEveryMember()
    {
        AxKTSOSInfoControl wrapper = new AxKTSOSInfoControl();
        string text = null;
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => wrapper.GetOSInfo(ref text));
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => wrapper.CtlAutoSize);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => wrapper.CtlAutoSize = true);
    }
}
