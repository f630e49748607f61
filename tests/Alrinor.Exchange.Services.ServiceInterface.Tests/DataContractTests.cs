/*
 * Checks that service data contracts survive DataContractSerializer and that LexMessage equality,
 * ordering and copying take the attached files into account. A message built with two files is
 * written to a stream and read back, then copied with Assign and changed to show that equality and
 * ordering react to files and recipients, and that the copy is independent of the original.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

namespace Alrinor.Exchange.Services.ServiceInterface.Tests
{
    public class DataContractTests
    {
        /// <summary>
        /// Two files of 3 and 5 bytes; the Guid is new on each call, so the two tests never share a
        /// Type value.
        /// </summary>
        private static LexMessage Message()
        {
            return new LexMessage
            {
                Id = 4, Name = "job", Text = "road", SenderId = 1, PackedLength = 10, Type = Guid.NewGuid(),
                Recipients = new[] { new LexRecipient(2), new LexRecipient(3) },
                Files = new[] { new LexFile(-1, "a.txt", 3, DateTime.UtcNow, Guid.Empty), new LexFile(-1, "sub\\b.txt", 5, DateTime.UtcNow, Guid.Empty) }
            };
        }

        [Fact]
        public void InboxResultCrossesTheWireWithItsMessages()
        {
            var sent = new ServiceResult { Code = ServiceResultCode.S_OK, ResultObject = new InboxResult { Messages = new[] { Message() }, HasNewMessages = true } };
            // The extra known types from CustomObjects let the serializer write and read the
            // InboxResult held in ResultObject.
            var serializer = new DataContractSerializer(typeof(ServiceResult), CustomObjects.GetServiceTypes());
            var wire = new MemoryStream();
            serializer.WriteObject(wire, sent);
            // The stream must be rewound before it is read back.
            wire.Position = 0;

            var received = (ServiceResult)serializer.ReadObject(wire);
            var inbox = (InboxResult)received.ResultObject;
            Assert.Equal(sent, received);
            Assert.Equal(((InboxResult)sent.ResultObject).Messages, inbox.Messages);
            // 8 is the sum of the file sizes 3 and 5, separate from the PackedLength of 10.
            Assert.Equal(8, inbox.Messages[0].UnpackedLength);
            // GetFiles puts a backslash in front of every stored name.
            Assert.Equal(new[] { "\\a.txt", "\\sub\\b.txt" }, inbox.Messages[0].GetFiles());
        }

        [Fact]
        public void MessagesDifferByTheirFilesAndAssignCopiesThem()
        {
            var original = Message();
            var copy = new LexMessage();
            Assert.True(copy.Assign(original));
            Assert.Equal(original, copy);
            Assert.Equal(0, original.CompareTo(copy));

            // Changing the copy's file leaves the original as it was, which shows Assign copied
            // the file objects and did not share them.
            copy.Files[1].Name = "sub\\c.txt";
            Assert.NotEqual(original, copy);
            // "sub\c.txt" sorts after "sub\b.txt", so the original compares lower.
            Assert.True(original.CompareTo(copy) < 0);
            Assert.Equal("sub\\b.txt", original.Files[1].Name);

            copy.Recipients = new[] { new LexRecipient(2) };
            // A different set of recipients is enough to make the messages unequal.
            Assert.False(original.Equals(copy));
        }
    }
}
