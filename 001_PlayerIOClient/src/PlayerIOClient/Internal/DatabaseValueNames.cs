namespace PlayerIOClient.Internal
{
    public abstract partial class Value
    {
        //The names DatabaseArray gives the value holders
        public class DBAString : String { public DBAString(string value) : base(value) { } }
        public class DBAInt : Int { public DBAInt(int value) : base(value) { } }
        public class DBAUInt : UInt { public DBAUInt(uint value) : base(value) { } }
        public class DBALong : Long { public DBALong(long value) : base(value) { } }
        public class DBABool : Bool { public DBABool(bool value) : base(value) { } }
        public class DBAFloat : Float { public DBAFloat(float value) : base(value) { } }
        public class DBADouble : Double { public DBADouble(double value) : base(value) { } }
        public class DBAByte : ByteArray { public DBAByte(byte[] value) : base(value) { } }
        public class DBADateTime : DateTime { public DBADateTime(System.DateTime value) : base(value) { } }
        public class DBAObject : FromObject { public DBAObject(DatabaseObject value) : base(value) { } }
        public class DBAArray : FromArray { public DBAArray(DatabaseArray value) : base(value) { } }
    }
}
