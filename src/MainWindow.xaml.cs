using Newtonsoft.Json;
using TelbeRix.Data;
using TelbeRix.Tools;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace TelbeRix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        
        public MainWindow()
        {
            if (isFirstTime())
            {
                MessageBox.Show("It looks like this is your first time. Before we begin, we just need to let you know that Vault Launcher auto updates the server automaticly on launch. Additionally, Vault Launcher was created by LauncherAuthor#0001. If you downloaded this piece of software from anywhere but the official TorveVan server, there's a chance it may be infected. Do not trust anyone claiming to be me if my user does not match.\nIf you did, please delete the software and download it from here: https://chat.example/invite");
            }

            Setup.SetupSoftware();
            InitializeComponent();
            DownloadOrLaunchButton.IsEnabled = false;
            GenerateServerAddressButton.IsEnabled = false;
            RemoveServerButton.IsEnabled = false;
           
            foreach (ServerInfo sI in Config.ServerList)
            {
                ServerListBox.Items.Add(sI.ServerName);
            }
        }

        private bool isFirstTime()
        {
            if (Directory.Exists(Config.AppDataPath))
            {
                return false;
            }
            return true;
        }

        private void DownloadOrLaunchButton_Click(object sender, RoutedEventArgs e)
        {
            if (Config.selectedManifestInfo != null)
            {
                if (Setup.HasRequiredFiles(Config.selectedManifestInfo))
                {

                    //This only downloads if the assembly has anything to patch with. If it has been patched before and the assembly is the same, it ignores the download and if its not it redownloads.
                    Patching.DownloadPatchedAssembly(Config.selectedManifestInfo, Config.selectedServerInfo);
                    //Patch the resources.assets file with the Photon app ids.
                    Patching.PatchPhotonAddresses(Config.selectedManifestInfo, Config.selectedServerInfo);
                    if (Config.selectedManifestInfo.RequiresRecNet)
                    {
                        Server.LaunchServer(Config.selectedManifestInfo.ServerName);
                    }
                    Setup.LaunchGame(Config.selectedManifestInfo);
                }
                else
                {
                    MessageBox.Show("You are missing the required game files for this version. Please download manifest " + Config.selectedManifestInfo.ManifestString + " with Depot Downloader and place the downloaded files in \"\\GameFiles\\" + Config.selectedManifestInfo.ManifestString + "\". The required manifest id has been copied to your clipboard.");
                    Clipboard.SetText(Config.selectedManifestInfo.ManifestString);
                }
            }
            else
            {
                MessageBox.Show("Trying to launch a server with an unsupported manifest version.");
            }
        }

        private void ServerListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string newServer = (string)ServerListBox.SelectedValue;
            foreach(ServerInfo sI in Config.ServerList)
            {
                if(newServer == sI.ServerName)
                {
                    Config.selectedServerInfo = sI;
                    DownloadOrLaunchButton.IsEnabled = true;
                    GenerateServerAddressButton.IsEnabled = true;
                    RemoveServerButton.IsEnabled = true;
                }
            }
            Config.selectedManifestInfo = null;
            VersionLabel.Content = "";
            foreach (RRManifestInfo mInfo in Config.ManifestInfoList)
            {
                if(Config.selectedServerInfo.ManifestToUse == mInfo.ManifestString)
                {
                    Config.selectedManifestInfo = mInfo;
                    VersionLabel.Content = Config.selectedManifestInfo.FriendlyName;
                }
            }

            
        }

        private void AddServerButton_Click(object sender, RoutedEventArgs e)
        {
            AddServerWindow asw = new AddServerWindow();
            asw.ShowDialog();
            ServerListBox.Items.Clear();
            foreach(ServerInfo sI in Config.ServerList)
            {
                ServerListBox.Items.Add(sI.ServerName);
            }
        }

        private void CreateServerButton_Click(object sender, RoutedEventArgs e)
        {
            CreateServerWindow csw = new CreateServerWindow();
            csw.ShowDialog();
            ServerListBox.Items.Clear();
            foreach (ServerInfo sI in Config.ServerList)
            {
                ServerListBox.Items.Add(sI.ServerName);
            }
        }

        private void GenerateServerAddressButton_Click(object sender, RoutedEventArgs e)
        {
            string ServerAddress = JsonConvert.SerializeObject(Config.selectedServerInfo);
            string addressBase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ServerAddress));
            Clipboard.SetText(addressBase64);
            MessageBox.Show("Server address has been copied to your clipboard, share it with your friends!");
        }

        private void RemoveServerButton_Click(object sender, RoutedEventArgs e)
        {
            for(int i=0;i<Config.ServerList.Count;i++)
            {
                if(Config.ServerList[i].ServerName == Config.selectedServerInfo.ServerName)
                {
                    Config.ServerList.RemoveAt(i);
                    Config.SaveServerList();
                }
            }
            ServerListBox.Items.Clear();
            foreach (ServerInfo sI in Config.ServerList)
            {
                ServerListBox.Items.Add(sI.ServerName);
            }
            Config.selectedServerInfo = null;
            DownloadOrLaunchButton.IsEnabled = false;
            GenerateServerAddressButton.IsEnabled = false;
            RemoveServerButton.IsEnabled = false;
        }
    }
}
