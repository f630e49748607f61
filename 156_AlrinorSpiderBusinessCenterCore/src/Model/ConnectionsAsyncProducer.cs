/*
 * Buffers Connection items in a bounded single-writer, single-reader channel. The producer awaits
 * WriteAsync and then calls CompleteWriting once. The consumer drains buffered items without
 * waiting, through TryRead or ReadAll.
 */
using Alrinor.Spider.BusinessCenter.Core.Model;
using System.Collections.Generic;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class ConnectionsAsyncProducer : ItemsAsyncProducer
    {
        private readonly Channel<Connection> _channel;

        private bool _isCompleted;
        public ConnectionsAsyncProducer(int channelCapacity)
        {
            // In Wait mode, WriteAsync pauses instead of dropping items once channelCapacity items
            // are buffered. SingleWriter and SingleReader assume one producer and one consumer.
            _channel = Channel.CreateBounded<Connection>(
                new BoundedChannelOptions(channelCapacity)
                {
                    AllowSynchronousContinuations = true,
                    FullMode = BoundedChannelFullMode.Wait,
                    SingleWriter = true,
                    SingleReader = true,
                });


            _isCompleted = false;
        }

        public override bool IsCompleted => _isCompleted;

        public ValueTask WriteAsync(Connection connection)
        {
            return _channel.Writer.WriteAsync(connection, CancellationToken);
        }

        public void CompleteWriting()
        {
            // A second call throws, because the channel writer can be completed only once.
            if (_isCompleted)
            {
                throw new System.InvalidOperationException("Producer already completed");
            }
            _isCompleted = true;
            _channel.Writer.Complete();
        }

        public bool TryRead(out Connection connection)
        {
            return _channel.Reader.TryRead(out connection);
        }

        public IEnumerable<Connection> ReadAll()
        {
            // The loop ends as soon as the buffer is empty, even if writing has not completed.
            // Cancellation is checked before each item is yielded.
            while (TryRead(out Connection connection))
            {
                CancellationToken.ThrowIfCancellationRequested();
                yield return connection;
            }
        }
    }
}
