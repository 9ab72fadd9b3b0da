using System.Collections.Generic;
using PlayerIOClient.Internal;

namespace PlayerIOClient.Internal.Protocol
{
    //The names Internal/BigDB.cs gives the API channel's BigDB callers
    public abstract class CreateObjectsMessage<T> : Channel.CreateObjectsCaller<T> { }
    public abstract class LoadObjectsMessage<T> : Channel.LoadObjectsCaller<T> { }
    public abstract class LoadMyPlayerObjectMessage<T> : Channel.LoadMyPlayerObjectCommand<T> { }
    public abstract class LoadSingleMessage<T> : Channel.LoadMatchingObjectsCaller<T> { }
    public abstract class IndexLoadMessage<T> : Channel.GetRangeCommand<T> { }
    public class DeleteObjectsMessage : Channel.DeleteMultipleObjectsCaller { }
    public class IndexRangeDelete : Channel.DeleteRangeCommand { }

    //...and the names it reads the BigDB messages' fields under
    internal static class BigDBMessageNames
    {
        extension(Channel.ValueObject v)
        {
            public Channel.ValueType Type { get { return v.ValueType; } set { v.ValueType = value; } }
            public string StringValue { get { return v.String; } set { v.String = value; } }
            public int IntValue { get { return v.Int; } set { v.Int = value; } }
            public uint UIntValue { get { return v.UInt; } set { v.UInt = value; } }
            public long LongValue { get { return v.Long; } set { v.Long = value; } }
            public bool BoolValue { get { return v.Bool; } set { v.Bool = value; } }
            public float FloatValue { get { return v.Float; } set { v.Float = value; } }
            public double DoubleValue { get { return v.Double; } set { v.Double = value; } }
            public byte[] ByteArrayValue { get { return v.ByteArray; } set { v.ByteArray = value; } }
            public long DateTimeValue { get { return v.DateTime; } set { v.DateTime = value; } }
            public List<Channel.ObjectProperty> Properties { get { return v.ObjectProperties; } set { v.ObjectProperties = value; } }
        }

        extension(Channel.ArrayProperty p)
        {
            public int Id { get { return p.Index; } set { p.Index = value; } }
        }

        extension(Channel.BigDBObjectId o)
        {
            public string Type { get { return o.Table; } set { o.Table = value; } }
        }

        extension(Channel.NewBigDBObject o)
        {
            public string Type { get { return o.Table; } set { o.Table = value; } }
        }

        extension(Channel.BigDBChangeSet o)
        {
            public string Type { get { return o.Table; } set { o.Table = value; } }
            public string Version { get { return o.OnlyIfVersion; } set { o.OnlyIfVersion = value; } }
            public List<Channel.ObjectProperty> Properties { get { return o.Changes; } set { o.Changes = value; } }
        }

        extension(Channel.LoadMyPlayerObjectOutput o)
        {
            public Channel.BigDBObject Value { get { return o.PlayerObject; } set { o.PlayerObject = value; } }
        }

        extension(Channel.LoadMatchingObjectsOutputMessage o)
        {
            public List<Channel.BigDBObject> Outputs { get { return o.Objects; } set { o.Objects = value; } }
        }

        extension(Channel.BigDBLockType)
        {
            //saves lock every object they change
            public static Channel.BigDBLockType Forever { get { return Channel.BigDBLockType.LockAll; } }
        }
    }
}
