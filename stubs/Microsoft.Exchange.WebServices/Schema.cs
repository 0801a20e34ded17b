// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): property definitions,
// extended property definitions and property sets. A definition reads and writes the neutral
// property names of the mailbox store (see MailboxStore/Store.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MailboxStore;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum MapiPropertyType
    {
        ApplicationTime, ApplicationTimeArray, Binary, BinaryArray, Boolean, CLSID, CLSIDArray, Currency, CurrencyArray,
        Double, DoubleArray, Error, Float, FloatArray, Integer, IntegerArray, Long, LongArray, Null, Object, ObjectArray,
        Short, ShortArray, SystemTime, SystemTimeArray, String, StringArray
    }

    public enum DefaultExtendedPropertySet
    {
        Meeting, Appointment, Common, PublicStrings, Address, InternetHeaders, CalendarAssistant, UnifiedMessaging, Task, Sharing
    }

    public enum BasePropertySet
    {
        IdOnly,
        FirstClassProperties
    }

    public enum BodyType
    {
        HTML,
        Text,
        Best
    }

    public abstract class PropertyDefinitionBase
    {
        internal abstract object Get(ServiceObject owner);
        internal abstract void Set(ServiceObject owner, object value);
        public abstract Type Type { get; }
    }

    public class PropertyDefinition : PropertyDefinitionBase
    {
        private readonly Func<ServiceObject, object> get;
        private readonly Action<ServiceObject, object> set;
        private readonly Type type;

        internal PropertyDefinition(string name, Type type, Func<ServiceObject, object> get, Action<ServiceObject, object> set)
        {
            Name = name;
            this.type = type;
            this.get = get;
            this.set = set;
        }

        public string Name { get; private set; }
        public override Type Type => type;

        internal override object Get(ServiceObject owner)
        {
            return get(owner);
        }

        internal override void Set(ServiceObject owner, object value)
        {
            if (set == null)
                throw new ServiceObjectPropertyException("This property is read-only and can't be set.", this);
            set(owner, value);
        }

        public override string ToString()
        {
            return Name;
        }

        // Definitions over a store property of the same or another name.
        internal static PropertyDefinition Str(string name, string store = null)
        {
            store = store ?? name;
            return new PropertyDefinition(name, typeof(string), o => o.Raw(store) is string[] a ? string.Join("; ", a) : o.Raw(store) as string, (o, v) => o.SetRaw(store, v as string));
        }

        internal static PropertyDefinition Date(string name, string store = null)
        {
            store = store ?? name;
            return new PropertyDefinition(name, typeof(DateTime), o => o.ClientDate(o.Raw(store)), (o, v) => o.SetRaw(store, v == null ? null : (object)o.StoreDate((DateTime)v)));
        }

        internal static PropertyDefinition Value<T>(string name, string store = null) where T : struct
        {
            store = store ?? name;
            return new PropertyDefinition(name, typeof(T), o => convert(o.Raw(store), typeof(T)), (o, v) => o.SetRaw(store, v == null ? null : toStore(v)));
        }

        internal static object toStore(object value)
        {
            if (value is Enum)
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            if (value is short || value is byte)
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            if (value is float || value is decimal)
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return value;
        }

        internal static object convert(object raw, Type type)
        {
            if (raw == null)
                return null;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsInstanceOfType(raw))
                return raw;
            if (type.IsEnum)
            {
                if (raw is string s)
                    return Enum.Parse(type, s, true);
                return Enum.ToObject(type, Convert.ToInt32(raw, CultureInfo.InvariantCulture));
            }
            if (type == typeof(string))
                return raw is string[] a ? string.Join("; ", a) : Convert.ToString(raw, CultureInfo.InvariantCulture);
            if (type == typeof(string[]))
                return raw is string s2 ? s2.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray() : new[] { Convert.ToString(raw, CultureInfo.InvariantCulture) };
            if (type == typeof(bool) && raw is string b)
                return b == "1" || b.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (type == typeof(DateTime) && raw is string d)
                return StoreValue.ParseDate(d);
            if (type == typeof(byte[]) && raw is string h)
                return Convert.FromBase64String(h);
            return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
        }
    }

    public sealed class ExtendedPropertyDefinition : PropertyDefinitionBase
    {
        /// <summary>
        /// The tag gets no range check here. EWS throws ArgumentOutOfRangeException for a tag
        /// outside 0 to 65535.
        /// </summary>
        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            Tag = tag;
            MapiType = mapiType;
        }

        /// <summary>
        /// Here the chained constructor stores the mapped GUID, so PropertySet and PropertySetId
        /// are both set. In EWS, a definition built from a DefaultExtendedPropertySet leaves
        /// PropertySetId null.
        /// </summary>
        public ExtendedPropertyDefinition(DefaultExtendedPropertySet propertySet, string name, MapiPropertyType mapiType)
            : this(setGuid(propertySet), name, mapiType)
        {
            PropertySet = propertySet;
        }

        public ExtendedPropertyDefinition(DefaultExtendedPropertySet propertySet, int id, MapiPropertyType mapiType)
            : this(setGuid(propertySet), id, mapiType)
        {
            PropertySet = propertySet;
        }

        public ExtendedPropertyDefinition(Guid propertySetId, string name, MapiPropertyType mapiType)
        {
            PropertySetId = propertySetId;
            Name = name;
            MapiType = mapiType;
        }

        public ExtendedPropertyDefinition(Guid propertySetId, int id, MapiPropertyType mapiType)
        {
            PropertySetId = propertySetId;
            Id = id;
            MapiType = mapiType;
        }

        public int? Tag { get; private set; }
        public int? Id { get; private set; }
        public string Name { get; private set; }
        public DefaultExtendedPropertySet? PropertySet { get; private set; }
        public Guid? PropertySetId { get; private set; }
        public MapiPropertyType MapiType { get; private set; }

        private static Guid setGuid(DefaultExtendedPropertySet set)
        {
            switch (set)
            {
                case DefaultExtendedPropertySet.Meeting: return PropertyAliases.Meeting;
                case DefaultExtendedPropertySet.Appointment: return PropertyAliases.Appointment;
                case DefaultExtendedPropertySet.Common: return PropertyAliases.Common;
                case DefaultExtendedPropertySet.PublicStrings: return MailboxStore.Store.PublicStrings;
                case DefaultExtendedPropertySet.Address: return PropertyAliases.Address;
                case DefaultExtendedPropertySet.InternetHeaders: return new Guid("00020386-0000-0000-C000-000000000046");
                case DefaultExtendedPropertySet.CalendarAssistant: return new Guid("11000E07-B51B-40D6-AF21-CAA85EDAB1D0");
                case DefaultExtendedPropertySet.UnifiedMessaging: return new Guid("4442858E-A9E3-4E80-B900-317A210CC15B");
                case DefaultExtendedPropertySet.Task: return PropertyAliases.Task;
                default: return new Guid("00062040-0000-0000-C000-000000000046");
            }
        }

        /// <summary>The name the value is kept under in the store.</summary>
        internal string StoreName
        {
            get
            {
                string raw;
                if (Tag.HasValue)
                    raw = MailboxStore.Store.PropertyName(Tag.Value);
                else if (Id.HasValue)
                    raw = MailboxStore.Store.PropertyName(PropertySetId.Value, Id.Value);
                else
                    raw = MailboxStore.Store.PropertyName(PropertySetId.Value, Name);
                return PropertyAliases.Resolve(raw);
            }
        }

        public override Type Type
        {
            get
            {
                switch (MapiType)
                {
                    case MapiPropertyType.Binary: return typeof(byte[]);
                    case MapiPropertyType.Boolean: return typeof(bool);
                    case MapiPropertyType.Currency: case MapiPropertyType.Long: return typeof(long);
                    case MapiPropertyType.Double: case MapiPropertyType.ApplicationTime: return typeof(double);
                    case MapiPropertyType.Float: return typeof(float);
                    case MapiPropertyType.Integer: return typeof(int);
                    case MapiPropertyType.Short: return typeof(short);
                    case MapiPropertyType.SystemTime: return typeof(DateTime);
                    case MapiPropertyType.StringArray: return typeof(string[]);
                    case MapiPropertyType.String: return typeof(string);
                    // CLSID and every array type except StringArray give object here, so Get
                    // returns the stored value without converting it. EWS maps CLSID to Guid and
                    // each array type to an array of its element type.
                    default: return typeof(object);
                }
            }
        }

        internal override object Get(ServiceObject owner)
        {
            var raw = owner.RawExtended(this);
            if (raw == null || Type == typeof(object))
                return raw;
            var value = PropertyDefinition.convert(raw, Type);
            return value is DateTime d ? owner.ClientDate(d) : value;
        }

        internal override void Set(ServiceObject owner, object value)
        {
            if (value == null)
            {
                owner.SetRaw(StoreName, null);
                return;
            }
            var typed = Type == typeof(object) ? value : PropertyDefinition.convert(value, Type);
            if (typed is DateTime d)
                typed = owner.StoreDate(d);
            owner.SetRaw(StoreName, PropertyDefinition.toStore(typed));
        }

        /// <summary>
        /// Equality here compares only the resolved store name. So definitions that differ in
        /// MapiType can be equal, and so can a tag and a set-plus-id that name the same property.
        /// EWS compares tag, id, name, property set, set id and MapiType one by one.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is ExtendedPropertyDefinition other && other.StoreName == StoreName;
        }

        public override int GetHashCode()
        {
            return StoreName.GetHashCode();
        }

        public override string ToString()
        {
            return StoreName;
        }
    }

    /// <summary>Which properties a bind or search asks for. The store always gives all of them; RequestedBodyType picks the body format.</summary>
    public sealed class PropertySet : IEnumerable<PropertyDefinitionBase>
    {
        private readonly List<PropertyDefinitionBase> list = new List<PropertyDefinitionBase>();

        public PropertySet()
            : this(BasePropertySet.IdOnly)
        {
        }

        public PropertySet(BasePropertySet basePropertySet, params PropertyDefinitionBase[] additionalProperties)
            : this(basePropertySet, (IEnumerable<PropertyDefinitionBase>)additionalProperties)
        {
        }

        public PropertySet(BasePropertySet basePropertySet, IEnumerable<PropertyDefinitionBase> additionalProperties)
        {
            BasePropertySet = basePropertySet;
            if (additionalProperties != null)
                AddRange(additionalProperties);
        }

        public PropertySet(params PropertyDefinitionBase[] additionalProperties)
            : this(BasePropertySet.IdOnly, additionalProperties)
        {
        }

        public PropertySet(IEnumerable<PropertyDefinitionBase> additionalProperties)
            : this(BasePropertySet.IdOnly, additionalProperties)
        {
        }

        /// <summary>
        /// These shared instances can be changed here, so Add, Remove or Clear on one changes it
        /// for every caller. In EWS the static IdOnly and FirstClassProperties sets are read-only
        /// and throw on any change.
        /// </summary>
        public static readonly PropertySet IdOnly = new PropertySet(BasePropertySet.IdOnly);
        public static readonly PropertySet FirstClassProperties = new PropertySet(BasePropertySet.FirstClassProperties);

        public static implicit operator PropertySet(BasePropertySet basePropertySet)
        {
            return new PropertySet(basePropertySet);
        }

        public BasePropertySet BasePropertySet { get; set; }
        public BodyType? RequestedBodyType { get; set; }
        public int Count => list.Count;

        public void Add(PropertyDefinitionBase property)
        {
            // A null property is silently ignored here, while EWS throws ArgumentNullException.
            if (property != null && !list.Contains(property))
                list.Add(property);
        }

        public void AddRange(IEnumerable<PropertyDefinitionBase> properties)
        {
            foreach (var p in properties)
                Add(p);
        }

        public bool Contains(PropertyDefinitionBase property)
        {
            return list.Contains(property);
        }

        public bool Remove(PropertyDefinitionBase property)
        {
            return list.Remove(property);
        }

        public void Clear()
        {
            list.Clear();
        }

        public IEnumerator<PropertyDefinitionBase> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
