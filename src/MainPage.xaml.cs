/*
 * Drives the Browser view from button handlers. Back and forward move through its history only
 * when a step is possible. Home and favorites load fixed site addresses after a network check;
 * when offline, they blank the view and show a German alert on CPage asking the user to connect.
 */
using System;
using System.Net.NetworkInformation;
using Xamarin.Forms;

namespace WebApp
{
  public partial class MainPage : ContentPage
  {
        public MainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only checks whether any network interface is up, so a network without internet access
        /// still counts as online.
        /// </summary>
        private bool IsOnline()
        {
            if (NetworkInterface.GetIsNetworkAvailable() == true)
                return true;
            else
                return false;
        }
        private void BtnBack_Clicked(object sender, EventArgs e)
        {
            if (Browser.CanGoBack)
                Browser.GoBack();
        }
        private void BtnHome_Clicked(object sender, EventArgs e)
        {
            if (IsOnline() == true)
                Browser.Source = "https://app.portal.example/";
            else
            {
                // Setting an empty source blanks the view instead of leaving the previous page
                // visible.
                Browser.Source = "";
                CPage.DisplayAlert("Bitte Internetverbindung herstellen", "Diese App arbeitet mit aktuellen Onlinedaten.\nDazu ist entweder eine WLAN - Verbindung\noder eine mobile Datenverbindung notwendig.", "OK");
            }
        }
        private void BtnFavorite_Clicked(object sender, EventArgs e)
        {
            if (IsOnline() == true)
                Browser.Source = "https://app.portal.example/merkliste/";
            else
            {
                Browser.Source = "";
                CPage.DisplayAlert("Bitte Internetverbindung herstellen", "Diese App arbeitet mit aktuellen Onlinedaten.\nDazu ist entweder eine WLAN - Verbindung\noder eine mobile Datenverbindung notwendig.", "OK");
            }
        }
        private void BtnForward_Clicked(object sender, EventArgs e)
        {
            // Skipping GoForward when no forward history exists keeps taps on the button harmless.
            if (Browser.CanGoForward)
                Browser.GoForward();
        }
  }
}
