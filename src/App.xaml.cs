/*
 * Starts the app by loading its XAML resources and showing a new MainPage; the lifecycle hooks do
 * nothing.
 */
using Xamarin.Forms;
namespace WebApp
{
  public partial class App : Application
  {
           public App()
        {
      InitializeComponent();
      MainPage = new WebApp.MainPage();
    }
    protected override void OnStart()
    {
    }
    protected override void OnSleep()
    {
    }
    protected override void OnResume()
    {
    }
  }
}
