namespace PlayerIOClient.Internal
{
    //The type of a value held by a DatabaseObject or DatabaseArray (AbstractDatabase.cs names it DbValueType;
    //BigDB.cs gives that name to the wire's value type and this one's name to the core's)
    public enum DatabaseValueType
    {
        String,
        Int,
        UInt,
        Long,
        Bool,
        Float,
        Double,
        ByteArray,
        DateTime,
        Array,
        Obj
    }
}
