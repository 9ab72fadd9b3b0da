using System.Collections.Generic;
using System.IO;
using PlayerIOClient.Internal;
using PlayerIOClient.Internal.MPB;
using Xunit;

namespace PlayerIO.Tests
{
    public class SerializerTests
    {
        static Channel.ObjectProperty Prop(string name, Channel.ValueObject value)
        {
            return new Channel.ObjectProperty { Name = name, Value = value };
        }

        [Fact]
        public void LoadObjectsOutputSurvivesTheWireWithEveryKindOfValue()
        {
            var nested = new Channel.ValueObject { ValueType = Channel.ValueType.Obj, ObjectProperties = new List<Channel.ObjectProperty> { Prop("inner", new Channel.ValueObject { ValueType = Channel.ValueType.String, String = "deep" }) } };
            var array = new Channel.ValueObject { ValueType = Channel.ValueType.Array, ArrayProperties = new List<Channel.ArrayProperty> { new Channel.ArrayProperty { Index = 3, Value = new Channel.ValueObject { ValueType = Channel.ValueType.Int, Int = 7 } } } };
            var output = new Channel.LoadObjectsOutput { Objects = new List<Channel.BigDBObject> { new Channel.BigDBObject { Key = "player-ü", Version = "v2", Creator = 4000000000, Properties = new List<Channel.ObjectProperty> {
                Prop("name", new Channel.ValueObject { ValueType = Channel.ValueType.String, String = "Ann" }),
                Prop("coins", new Channel.ValueObject { ValueType = Channel.ValueType.Int, Int = -42 }),
                Prop("gems", new Channel.ValueObject { ValueType = Channel.ValueType.UInt, UInt = uint.MaxValue }),
                Prop("xp", new Channel.ValueObject { ValueType = Channel.ValueType.Long, Long = -9000000000L }),
                Prop("vip", new Channel.ValueObject { ValueType = Channel.ValueType.Bool, Bool = true }),
                Prop("ratio", new Channel.ValueObject { ValueType = Channel.ValueType.Float, Float = -1.5f }),
                Prop("score", new Channel.ValueObject { ValueType = Channel.ValueType.Double, Double = 12345.678 }),
                Prop("blob", new Channel.ValueObject { ValueType = Channel.ValueType.ByteArray, ByteArray = new byte[] { 0, 255, 128 } }),
                Prop("seen", new Channel.ValueObject { ValueType = Channel.ValueType.DateTime, DateTime = 1700000000000L }),
                Prop("list", array),
                Prop("obj", nested) } } } };

            var read = Serializer.Deserialize<Channel.LoadObjectsOutput>(new MemoryStream(Serializer.Serialize(output)));

            var o = Assert.Single(read.Objects);
            Assert.Equal(("player-ü", "v2", 4000000000u), (o.Key, o.Version, o.Creator));
            var v = new Dictionary<string, Channel.ValueObject>();
            foreach (var p in o.Properties) v[p.Name] = p.Value;
            Assert.Equal(11, v.Count);
            Assert.Equal("Ann", v["name"].String);
            Assert.Equal(Channel.ValueType.Int, v["coins"].ValueType);
            Assert.Equal(-42, v["coins"].Int);
            Assert.Equal(uint.MaxValue, v["gems"].UInt);
            Assert.Equal(-9000000000L, v["xp"].Long);
            Assert.True(v["vip"].Bool);
            Assert.Equal(-1.5f, v["ratio"].Float);
            Assert.Equal(12345.678, v["score"].Double);
            Assert.Equal(new byte[] { 0, 255, 128 }, v["blob"].ByteArray);
            Assert.Equal(1700000000000L, v["seen"].DateTime);
            var item = Assert.Single(v["list"].ArrayProperties);
            Assert.Equal((3, 7), (item.Index, item.Value.Int));
            Assert.Equal("deep", Assert.Single(v["obj"].ObjectProperties).Value.String);
        }
    }
}
