namespace QuabeRa.Utils.Enums
{
    /// <summary>Field types of the old project format (calculations).</summary>
    public enum FieldTypes { String, Decimal, DateTime, Bytes, Boolean }

    /// <summary>Field editors of the old project format.</summary>
    public enum Editors
    {
        Text, Memo, Number, Price, Percent, Unit, Boolean, Dropdown, Flags, Email, Phone, Font, Geo,
        Image, Language, Month, Week, Year, Time, Signature, Speech, Special, Null
    }
}
