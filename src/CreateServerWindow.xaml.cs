using System.Windows;
using System.Windows.Controls;
using TelbeRix.Data;

namespace TelbeRix
{
    /// <summary>
    /// Interaction logic for CreateServerWindow.xaml
    /// </summary>
    public partial class CreateServerWindow : Window
    {
        public CreateServerWindow()
        {
            InitializeComponent();

            foreach(RRManifestInfo mInfo in Config.ManifestInfoList)
            {
                GameVersionCombo.Items.Add(mInfo.FriendlyName);
            }
            GameVersionCombo.SelectedIndex = 0;
            ServerRegionCombo.SelectedIndex = 0;
        }

        private void CreateServerButton_Click(object sender, RoutedEventArgs e)
        {
            if(PhotonAppBox.Text.Length == Config.photonTemplate.Length)
            {
                if(PhotonVoiceBox.Text.Length == Config.photonTemplate.Length)
                {
                    if(ServerNameBox.Text != "" && ServerNameBox.Text.Length >= 3)
                    {
                        ComboBoxItem regionitem = (ComboBoxItem)ServerRegionCombo.SelectedItem;
                        string region = (string)regionitem.Content;
                        string version = (string)GameVersionCombo.SelectedItem;
                        string manifest = "";
                        foreach (RRManifestInfo mInfo in Config.ManifestInfoList)
                        {
                            if (mInfo.FriendlyName == version)
                            {
                                manifest = mInfo.ManifestString;
                            }
                        }

                        ServerInfo sInfo = new ServerInfo() { ManifestToUse=manifest, ServerName=ServerNameBox.Text, PhotonAppID=PhotonAppBox.Text,PhotonVoiceID=PhotonVoiceBox.Text,RegionID=region };
                        Config.AddServer(sInfo);
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("Server name is not valid. Minimum characters is 3.");
                    }
                }
                else
                {
                    MessageBox.Show("Photon Voice ID is not valid.");
                }
            }
            else
            {
                MessageBox.Show("Photon App ID is not valid.");
            }
        }
    }
}
