using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using TelbeRix.Tools;
using Newtonsoft.Json;
using TelbeRix.Data;

namespace TelbeRix
{
    /// <summary>
    /// Interaction logic for AddServerWindow.xaml
    /// </summary>
    public partial class AddServerWindow : Window
    {
        public AddServerWindow()
        {
            InitializeComponent();
        }

        private void AddServerButton_Click(object sender, RoutedEventArgs e)
        {
            if (ServerAddressText.Text != "")
            {
                try
                {
                    //Take the base64 input and convert it to a json string, then create a ServerInfo object and deserialize the json into it.
                    byte[] base64bytes = Convert.FromBase64String(ServerAddressText.Text);
                    string json = Encoding.UTF8.GetString(base64bytes);
                    ServerInfo sInfo = JsonConvert.DeserializeObject<ServerInfo>(json) ?? throw new JsonException();

                    //Add the server and close.
                    Config.AddServer(sInfo);
                }
                catch
                {
                    MessageBox.Show("Error: Invalid Server Address");
                }
                this.Close();
            }
        }
    }
}
