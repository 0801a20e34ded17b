/*
 * Replaces chosen nodes of a profile XML file on disk with the matching nodes of a newer profile
 * packed in a zip archive. UpdateProfile reads Config.xml from the archive into a
 * ProfileUpdaterConfig and loads the entry named by its ProfileFileName. It rejects that entry
 * unless its Profile/Version text matches the expected version. Each XPath in NodeConfigList then
 * selects one node in both documents, and the old node is swapped for a copy of the new one. The
 * file is rewritten only after every replacement has run.
 */
using TelteZa.Shared;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Xml;

namespace OutlookSyncDb.SynchronizeProfile.ProfileUpdate
{
    public class NodeConfig
    {
        public string XPath { get; set; }
    }

    public class ProfileUpdaterConfig
    {
        public List<NodeConfig> NodeConfigList { get; set; }
        public string ProfileFileName { get; set; }
    }

    public class ProfileUpdater
    {
        public static void UpdateProfile(string configFilePath, string profileFilePath)
        {
            var newProfileDoc = new XmlDocument();
            newProfileDoc.XmlResolver = null;
            var oldProfileDoc = new XmlDocument();
            oldProfileDoc.XmlResolver = null;
            using (ZipArchive archive = ZipFile.OpenRead(configFilePath))
            {
                var configStream = archive.Entries.FirstOrDefault(x => x.Name == "Config.xml").Open();
                var config = Serializer.Load<ProfileUpdaterConfig>(configStream);

                var profileStream = archive.Entries.FirstOrDefault(x => x.Name == config.ProfileFileName).Open();
                newProfileDoc.Load(profileStream);
                if (newProfileDoc.SelectSingleNode("Profile/Version").InnerText != string.Format("{0}", 89)) 
                    throw new Exception("Profilversion stimmt nicht überein.");

                oldProfileDoc.Load(profileFilePath);

                foreach (NodeConfig nodeConfig in config.NodeConfigList)
                {
                    var oldNode = oldProfileDoc.SelectSingleNode(nodeConfig.XPath);
                    // The node must be imported because it belongs to the other document, and the
                    // deep import copies its whole subtree.
                    var newNode = oldProfileDoc.ImportNode(newProfileDoc.SelectSingleNode(nodeConfig.XPath), true);
                    oldNode.ParentNode.ReplaceChild(newNode, oldNode);
                }
            }

            oldProfileDoc.Save(profileFilePath);
        }
    }
}
