using System.Windows;

namespace ProductList
{
  public partial class App : Application
  {

    public App()
    {
      InitializeComponent();
    }

    private void Application_Startup(object sender, StartupEventArgs e)
    {
      // The hosting page's initParams (e.g. "endpoint=...") are handed on to Page.
      this.RootVisual = new Page(e.InitParams);
    }

  }
}
