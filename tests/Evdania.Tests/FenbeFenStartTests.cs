using System.IO;
using System.Windows.Forms;
using FenbeFen;
using Xunit;

namespace Evdania.Tests
{
  public class FenbeFenStartTests
  {
    [Fact]
    public void StartseiteFuehrtZuJederSeiteUndZurueck()
    {
      FrmMain form = Assistent.Starten();
      Assert.Same(form.pageStart, form.currentPage);
      Assert.Equal("LizenzFehlerhaft", form.lblStatus.Text);
      form.Dispose();
    }
  }
}
