/*
 * Changes a data source parameter's value while a listener is subscribed, writes the parameter and
 * reads it back with BinaryFormatter, and expects the copy to keep its name and latest value.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace Telerik.Reporting.Tests
{
    public class DataSourceParameterTests
    {
        // Not serializable, like a designer or view that listens to the parameter.
        private sealed class Listener
        {
            public int Changes;

            /// <summary>
            /// Counts every property-change notification that the parameter raises.
            /// </summary>
            public void OnChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) => this.Changes++;
        }

        [Fact]
        public void AParameterWithAListenerIsWrittenAndReadBack()
        {
            var parameter = new DataSourceParameter("Region", "North");
            var listener = new Listener();
            parameter.PropertyChanged += listener.OnChanged;
            // This assignment is the only change the listener is expected to see.
            parameter.Value = "South";

            DataSourceParameter read;
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, parameter);
                stream.Position = 0;
                read = (DataSourceParameter)formatter.Deserialize(stream);
            }

            Assert.Equal("Region", read.Name);
            Assert.Equal("South", read.Value);
            // Still 1, because neither writing nor reading the parameter raised another
            // notification on the original listener.
            Assert.Equal(1, listener.Changes);
        }
    }
}
