// Stand-in for OpenNETCF.Desktop.Communication's RAPI, the ActiveSync link to a Windows Mobile
// handheld. The handheld is a folder on this machine: the environment variable
// IXRERIO_DEVICE_FOLDER names it, otherwise RAPIDevice under the user's local application data.
// A device is present while that folder exists; device paths such as \Program Files\App\x.txt
// map to files under it.
using System;
using System.IO;

namespace OpenNETCF.Desktop.Communication
{
    public class RAPI : IDisposable
    {
        private const string FolderVariable = "IXRERIO_DEVICE_FOLDER";

        private readonly string deviceFolder;
        private bool connected;

        public RAPI()
        {
            deviceFolder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(deviceFolder))
                deviceFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RAPIDevice");
        }

        public bool DevicePresent
        {
            get { return Directory.Exists(deviceFolder); }
        }

        /// <summary>
        /// The link drops when the device goes away.
        /// </summary>
        public bool Connected
        {
            get { return connected && DevicePresent; }
        }

        public void Connect()
        {
            if (!DevicePresent)
                throw new IOException("No device is connected.");
            connected = true;
        }

        public void Disconnect()
        {
            connected = false;
        }

        public void Dispose()
        {
            connected = false;
        }

        public bool DeviceFileExists(string remoteFileName)
        {
            return Connected && File.Exists(LocalPath(remoteFileName));
        }

        public void CopyFileToDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            string target = LocalPath(remoteFileName);
            CheckConnected();
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(localFileName, target, overwrite);
        }

        public void CopyFileFromDevice(string localFileName, string remoteFileName, bool overwrite)
        {
            CheckConnected();
            File.Copy(LocalPath(remoteFileName), localFileName, overwrite);
        }

        public void DeleteDeviceFile(string remoteFileName)
        {
            CheckConnected();
            File.Delete(LocalPath(remoteFileName));
        }

        private void CheckConnected()
        {
            if (!Connected)
                throw new IOException("The device is not connected.");
        }

        private string LocalPath(string remoteFileName)
        {
            string[] parts = remoteFileName.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            return Path.Combine(deviceFolder, Path.Combine(parts));
        }
    }
}
