using System;
using System.Globalization;
using System.IO;
using Alrinor.Sprout.Web;
using Alrinor.Exchange.Services.ServiceInterface;

#nullable enable

namespace Alrinor.Sprout.Windows.Components.Data
{
    /// <summary>
    /// A message already downloaded into a local folder: its description is read back from the
    /// info file the download wrote (WriteInfoFile, twelve lines in that order).
    /// </summary>
    internal partial class AlrinorExchangeMessageViewModel
    {
        public AlrinorExchangeMessageViewModel(IAlrinorExchangeManager manager, string messageFolder)
        {
            if (manager == null)
                throw new ArgumentNullException(nameof(manager));
            if (messageFolder == null)
                throw new ArgumentNullException(nameof(messageFolder));

            alrinorExchangeManager = manager;
            message = null!;
            extractedFolder = messageFolder;

            var lines = File.ReadAllLines(Path.Combine(messageFolder, "exchange_meta.txt"));
            name = lines[0];
            messageId = int.Parse(lines[1], CultureInfo.InvariantCulture);
            senderId = int.Parse(lines[2], CultureInfo.InvariantCulture);
            modificationDate = DateTime.Parse(lines[3], CultureInfo.InvariantCulture);
            messageType = Guid.Parse(lines[4]);
            recievedTime = DateTime.Parse(lines[5], CultureInfo.InvariantCulture);
            senderName = lines[6];
            senderEmail = lines[7];
            senderPhoneNumber = lines[8];
            expirationDate = DateTime.Parse(lines[9], CultureInfo.InvariantCulture);
            size = long.Parse(lines[10], CultureInfo.InvariantCulture);
            senderUserName = lines[11];
            messageTypeName = DataType.GetDataTypeName(messageType);
            imageKey = "IMAGE_MESSAGE_DOWNLOADED";
            IsDownloaded = true;
        }
    }
}
