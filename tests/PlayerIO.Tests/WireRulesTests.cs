using System;
using System.IO;
using System.Linq;
using PlayerIOClient;
using PlayerIOClient.Internal;
using PlayerIOClient.Internal.MPB;
using Xunit;

namespace PlayerIO.Tests
{
    // The wire rules under the jobs: the API messages' protobuf runtime, the room messages' binary codec, and the
    // API channel's answer when the service can't be reached.
    public class WireRulesTests : ServiceTest
    {
        [Fact]
        public void ApiMessagesSkipUnknownFieldsRefuseAWrongWireTypeAndWriteNegativeIntsInTenBytes()
        {
            byte[] stringThenUnknown = {
                0x12, 0x02, (byte)'o', (byte)'k',               // field 2 (String) "ok"
                0xA0, 0x01, 0x96, 0x01,                         // field 20 varint
                0xA9, 0x01, 1, 2, 3, 4, 0x12, 0x01, (byte)'x', 0, // field 21 fixed64
                0xB2, 0x01, 0x02, (byte)'h', (byte)'i',         // field 22 length-delimited
                0xBD, 0x01, 1, 2, 3, 4,                         // field 23 fixed32
                0xC3, 0x01, 0x12, 0x02, (byte)'n', (byte)'o', 0xC4, 0x01 }; // field 24 group
            Assert.Equal("ok", Serializer.Deserialize<Channel.ValueObject>(new MemoryStream(stringThenUnknown)).String);
            Assert.Throws<MessageException.InvalidWireTypeException>(() => Serializer.Deserialize<Channel.ValueObject>(new MemoryStream(new byte[] { 0x1A, 0x00 })));

            byte[] minusOne = Serializer.Serialize(new Channel.ValueObject { ValueType = Channel.ValueType.Int, Int = -1 });
            Assert.Equal(new byte[] { 0x08, 0x01, 0x18, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x01 }, minusOne);
            Assert.Equal(-1, Serializer.Deserialize<Channel.ValueObject>(new MemoryStream(minusOne)).Int);
        }

        // A socket hands the bytes on in pieces: here one byte a read.
        class Trickle : MemoryStream
        {
            public Trickle(byte[] bytes) : base(bytes) { }
            public override int Read(byte[] buffer, int offset, int count) { return base.Read(buffer, offset, Math.Min(count, 1)); }
        }

        [Fact]
        public void RoomMessagesPastTheShortFormsKeepTheirPatternsAndReadBackFromPieces()
        {
            Message message = Message.Create("t", new string('s', 64), new byte[300], 64, 300u, 5L, ulong.MaxValue, 1.5f, false);
            byte[] expected = new byte[] { 0x88, 0xC1, (byte)'t', 0x0C, 0x40 }.Concat(Enumerable.Repeat((byte)'s', 64))
                .Concat(new byte[] { 0x11, 0x01, 0x2C }).Concat(new byte[300])
                .Concat(new byte[] { 0x04, 0x40, 0x09, 0x01, 0x2C, 0x30, 0x05, 0x3F, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x02, 0x3F, 0xC0, 0x00, 0x00, 0x00 }).ToArray();
            byte[] wire = BinarySerializer.Serialize(message);
            Assert.Equal(expected, wire);

            var stream = new Trickle(wire.Concat(wire).ToArray());
            for (int i = 0; i < 2; i++)
            {
                Message read = BinaryDeserializer.Deserialize(stream);
                Assert.Equal("t", read.Type);
                Assert.Equal(wire, BinarySerializer.Serialize(read));
            }
            Assert.Null(BinaryDeserializer.Deserialize(stream));
        }

        [Fact]
        public void AnUnreachableServiceFailsCallsWithAGeneralError()
        {
            service.Stop();
            Assert.Equal(ErrorCode.GeneralError, Assert.Throws<PlayerIOError>(() => Connect("nobody")).ErrorCode);
            var e = Assert.Throws<PlayerIORegistrationError>(() => Run<Client>((ok, err) => PlayerIOClient.PlayerIO.QuickConnect.SimpleRegister(GameId, "nobody", "pw", null, null, null, null, null, null, ok, r => err(r))));
            Assert.Equal(ErrorCode.GeneralError, e.ErrorCode);
        }
    }
}
