/*
 * Supplies System.Text.Json metadata for a fixed set of root types (a cookie dictionary, lists of
 * Garmin cookies, activities and activity types, one Garmin activity and two Strava responses),
 * plus the cookies, numbers, dates and strings they contain. Each public property lazily asks the
 * context's Options for a type's info and caches the result in a matching private field. The
 * Create_ methods build that info when no runtime custom converter supplies one, and mark this
 * context as its originating resolver. Object types combine a property-metadata initializer,
 * optional constructor-parameter metadata and a serialize handler that writes JSON directly
 * through Utf8JsonWriter.
 */
#pragma warning disable CA1861 // Avoid constant arrays as arguments
#nullable disable annotations
#nullable enable warnings
namespace GalroVex.Model.Data
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Reflection;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.Dictionary<string, global::System.Net.Cookie>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::GalroVex.Model.GarminConnect.GarminCookie>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::GalroVex.Model.GarminConnect.GarminActivity))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::GalroVex.Model.GarminConnect.GarminActivity>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::System.Collections.Generic.List<global::GalroVex.Model.GarminConnect.ActivityType>))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::GalroVex.Model.Strava.StravaUploadResponse))]
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse))]
    public partial class ModelJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// One cache slot per type. Each stays null until its public property is first read, and
        /// that property then keeps returning the stored instance without going back to Options.
        /// </summary>
        private JsonTypeInfo<bool>? _Boolean;
        private JsonTypeInfo<bool?>? _NullableBoolean;
        private JsonTypeInfo<double>? _Double;
        private JsonTypeInfo<double?>? _NullableDouble;
        private JsonTypeInfo<global::System.Net.Cookie>? _Cookie;
        private JsonTypeInfo<global::GalroVex.Model.GarminConnect.ActivityType>? _ActivityType;
        private JsonTypeInfo<global::GalroVex.Model.GarminConnect.GarminActivity>? _GarminActivity;
        private JsonTypeInfo<global::GalroVex.Model.GarminConnect.GarminCookie>? _GarminCookie;
        private JsonTypeInfo<global::GalroVex.Model.Strava.StravaActivity>? _StravaActivity;
        private JsonTypeInfo<global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse>? _StravaTrainingActivitiesResponse;
        private JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadResponse>? _StravaUploadResponse;
        private JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadStatus>? _StravaUploadStatus;
        private JsonTypeInfo<global::System.Collections.Generic.Dictionary<string, global::System.Net.Cookie>>? _DictionaryStringCookie;
        private JsonTypeInfo<global::System.Collections.Generic.List<global::GalroVex.Model.GarminConnect.ActivityType>>? _ListActivityType;
        private JsonTypeInfo<global::System.Collections.Generic.List<global::GalroVex.Model.GarminConnect.GarminActivity>>? _ListGarminActivity;
        private JsonTypeInfo<global::System.Collections.Generic.List<global::GalroVex.Model.GarminConnect.GarminCookie>>? _ListGarminCookie;
        private JsonTypeInfo<global::System.Collections.Generic.List<global::GalroVex.Model.Strava.StravaActivity>>? _ListStravaActivity;
        private JsonTypeInfo<DateTime>? _DateTime;
        private JsonTypeInfo<DateTime?>? _NullableDateTime;
        private JsonTypeInfo<int>? _Int32;
        private JsonTypeInfo<int?>? _NullableInt32;
        private JsonTypeInfo<long>? _Int64;
        private JsonTypeInfo<long?>? _NullableInt64;
        private JsonTypeInfo<string>? _String;

        /// <summary>
        /// Matches instance members whether public or not. The attribute-provider factories use it
        /// in their reflection lookups of constructors and properties.
        /// </summary>
        private const BindingFlags InstanceMemberBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Resolves through Options.GetTypeInfo and casts the result to the typed info. The ??= has
        /// no lock, so two threads reading it for the first time at once may both resolve, and
        /// whichever assignment comes last stays in the field.
        /// </summary>
        public JsonTypeInfo<bool> Boolean => _Boolean ??= (JsonTypeInfo<bool>)Options.GetTypeInfo(typeof(bool));

        private JsonTypeInfo<bool> Create_Boolean(JsonSerializerOptions options)
        {
            // A converter for bool found through options at run time takes precedence. Only when
            // that lookup yields nothing is the built-in Boolean converter used.
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool>(options, out JsonTypeInfo<bool> jsonTypeInfo))
            {
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<bool>(options, JsonMetadataServices.BooleanConverter);
            }

            // Set on both branches, so even info produced by a runtime custom converter records
            // this context as the resolver that returned it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public JsonTypeInfo<bool?> NullableBoolean => _NullableBoolean ??= (JsonTypeInfo<bool?>)Options.GetTypeInfo(typeof(bool?));

        private JsonTypeInfo<bool?> Create_NullableBoolean(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool?>(options, out JsonTypeInfo<bool?> jsonTypeInfo))
            {
                // The nullable converter is built from the bool converter known to options. JSON
                // null therefore reads as a null bool?, and true or false read as values.
                JsonConverter<bool?> converter = (global::System.Text.Json.Serialization.JsonConverter<bool?>)JsonMetadataServices.GetNullableConverter<bool>(options);
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<bool?>(options, converter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public JsonTypeInfo<double> Double => _Double ??= (JsonTypeInfo<double>)Options.GetTypeInfo(typeof(double));

        private JsonTypeInfo<double> Create_Double(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<double>(options, out JsonTypeInfo<double> jsonTypeInfo))
            {
                // The built-in double converter applies unless the lookup above found a runtime
                // converter for double first.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<double>(options, JsonMetadataServices.DoubleConverter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public JsonTypeInfo<double?> NullableDouble => _NullableDouble ??= (JsonTypeInfo<double?>)Options.GetTypeInfo(typeof(double?));

        private JsonTypeInfo<double?> Create_NullableDouble(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<double?>(options, out JsonTypeInfo<double?> jsonTypeInfo))
            {
                // Same pattern as the nullable bool case: the double converter from options is
                // wrapped, so a JSON null maps to a null double? and a number maps to a value.
                JsonConverter<double?> converter = (global::System.Text.Json.Serialization.JsonConverter<double?>)JsonMetadataServices.GetNullableConverter<double>(options);
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<double?>(options, converter);
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public JsonTypeInfo<global::System.Net.Cookie> Cookie => _Cookie ??= (JsonTypeInfo<global::System.Net.Cookie>)Options.GetTypeInfo(typeof(global::System.Net.Cookie));

        private JsonTypeInfo<global::System.Net.Cookie> Create_Cookie(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Net.Cookie>(options, out JsonTypeInfo<global::System.Net.Cookie> jsonTypeInfo))
            {
                // Cookie gets no parameterless creator, so deserialization goes through
                // ObjectWithParameterizedConstructorCreator. That creator receives values ordered
                // by the Position fields in CookieCtorParamInit: args[0] is Name, args[1] Value,
                // args[2] Domain and args[3] Path. It builds the cookie with those four values in
                // an object initializer. HttpOnly, IsSecure and Expires are then applied through
                // their property setters.
                JsonObjectInfoValues<global::System.Net.Cookie> objectInfo = new()
                {
                    ObjectCreator = null,
                    ObjectWithParameterizedConstructorCreator = static args => new global::System.Net.Cookie() { Name = (string)args[0], Value = (string)args[1], Domain = (string)args[2], Path = (string)args[3] },
                    PropertyMetadataInitializer = _ => CookiePropInit(options),
                    ConstructorParameterMetadataInitializer = CookieCtorParamInit,
                    ConstructorAttributeProviderFactory = static () => typeof(global::System.Net.Cookie).GetConstructor(InstanceMemberBindingFlags, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = CookieSerializeHandler,
                    PolymorphismOptions = new JsonPolymorphismOptions(),
                    TypeClassifierFactory = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::System.Net.Cookie>(options, objectInfo);
                // Null leaves number handling for Cookie to whatever the options specify, with no
                // type-level override.
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static JsonPropertyInfo[] CookiePropInit(JsonSerializerOptions options)
        {
            // Seven entries, filled in order: 0 Name, 1 Value, 2 Domain, 3 Path, 4 HttpOnly, 5
            // IsSecure, 6 Expires.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[7];

            JsonPropertyInfoValues<string> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::System.Net.Cookie),
                Converter = null,
                Getter = static obj => ((global::System.Net.Cookie)obj).Name,
                Setter = static (obj, value) => ((global::System.Net.Cookie)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::System.Net.Cookie).GetProperty("Name", InstanceMemberBindingFlags, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            // Name, Value, Domain and Path are all required. JSON missing any one of them fails to
            // deserialize instead of leaving that value at its default, which fits their role as
            // arguments to the parameterized creator.
            properties[0].IsRequired = true;
            // Both flags mark the property non-nullable for reading and writing. When the options
            // enforce nullable annotations, a JSON null here is rejected on input, and a null Name
            // is rejected on output.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            JsonPropertyInfoValues<string> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::System.Net.Cookie),
                Converter = null,
                Getter = static obj => ((global::System.Net.Cookie)obj).Value,
                Setter = static (obj, value) => ((global::System.Net.Cookie)obj).Value = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Value",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::System.Net.Cookie).GetProperty("Value", InstanceMemberBindingFlags, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            // Value follows the same rules as Name: required, and non-nullable in both directions.
            properties[1].IsRequired = true;
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            JsonPropertyInfoValues<string> info2 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::System.Net.Cookie),
                Converter = null,
                Getter = static obj => ((global::System.Net.Cookie)obj).Domain,
                Setter = static (obj, value) => ((global::System.Net.Cookie)obj).Domain = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Domain",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::System.Net.Cookie).GetProperty("Domain", InstanceMemberBindingFlags, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            // Domain also becomes a required, non-nullable creator argument, at position 2.
            properties[2].IsRequired = true;
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            JsonPropertyInfoValues<string> info3 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::System.Net.Cookie),
                Converter = null,
                Getter = static obj => ((global::System.Net.Cookie)obj).Path,
                Setter = static (obj, value) => ((global::System.Net.Cookie)obj).Path = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Path",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::System.Net.Cookie).GetProperty("Path", InstanceMemberBindingFlags, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
            // Path completes the four required creator arguments, at position 3.
            properties[3].IsRequired = true;
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            JsonPropertyInfoValues<bool> info4 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::System.Net.Cookie),
                Converter = null,
                Getter = static obj => ((global::System.Net.Cookie)obj).HttpOnly,
                Setter = static (obj, value) => ((global::System.Net.Cookie)obj).HttpOnly = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HttpOnly",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::System.Net.Cookie).GetProperty("HttpOnly", InstanceMemberBindingFlags, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };

            // No IsRequired or nullability flags are set for the bool properties. If HttpOnly is
            // absent from the JSON, the cookie keeps the value it had after creation.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info4);

            JsonPropertyInfoValues<bool> info5 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::System.Net.Cookie),
                Converter = null,
                Getter = static obj => ((global::System.Net.Cookie)obj).Secure,
                Setter = static (obj, value) => ((global::System.Net.Cookie)obj).Secure = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsSecure",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::System.Net.Cookie).GetProperty("IsSecure", InstanceMemberBindingFlags, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };

            properties[5] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info5);

            JsonPropertyInfoValues<DateTime> info6 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::System.Net.Cookie),
                Converter = (global::System.Text.Json.Serialization.JsonConverter<global::System.DateTime>)null,
                Getter = static obj => ((global::System.Net.Cookie)obj).Expires,
                Setter = static (obj, value) => ((global::System.Net.Cookie)obj).Expires = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Expires",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::System.Net.Cookie).GetProperty("Expires", InstanceMemberBindingFlags, binder: null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };

            // Expires is optional on input, like HttpOnly and IsSecure. An absent value leaves the
            // property as the newly created cookie has it.
            properties[6] = JsonMetadataServices.CreatePropertyInfo<DateTime>(options, info6);

            return properties;
        }

        /// <summary>
        /// Writes the object without consulting the property metadata. Any property added to or
        /// renamed in CookiePropInit must also change here, or output would differ depending on
        /// which path the serializer takes.
        /// </summary>
        private void CookieSerializeHandler(Utf8JsonWriter writer, global::System.Net.Cookie? value)
        {
            // A null cookie is written as the JSON null literal instead of an object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // Fields are emitted in a fixed order that mirrors the metadata array. The writer
            // escapes the string values as it writes them.
            writer.WriteString(PropName_Name, value.Name);
            writer.WriteString(PropName_Value, value.Value);
            writer.WriteString(PropName_Domain, value.Domain);
            writer.WriteString(PropName_Path, value.Path);
            writer.WriteBoolean(PropName_HttpOnly, value.HttpOnly);
            // The key comes from the IsSecure name constant, while the value is read from
            // Cookie.Secure, matching the metadata entry at index 5.
            writer.WriteBoolean(PropName_IsSecure, value.Secure);
            // WriteString with a DateTime emits an ISO 8601 text value, so Expires appears in the
            // JSON as a string rather than a number.
            writer.WriteString(PropName_Expires, value.Expires);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Positions must stay in step with the args indices used by the parameterized creator in
        /// Create_Cookie. If Domain and Path swapped positions here only, each would receive the
        /// other's text.
        /// </summary>
        private static JsonParameterInfoValues[] CookieCtorParamInit() => new JsonParameterInfoValues[]
        {
            new()
            {
                // IsMemberInitializer marks each entry as a property assigned in an object
                // initializer, not a real constructor parameter. This is how Cookie's
                // parameterless constructor can still receive these four values during creation.
                Name = "Name",
                ParameterType = typeof(string),
                Position = 0,
                IsNullable = false,
                IsMemberInitializer = true
            },
            new()
            {
                Name = "Value",
                ParameterType = typeof(string),
                Position = 1,
                IsNullable = false,
                IsMemberInitializer = true
            },
            new()
            {
                Name = "Domain",
                ParameterType = typeof(string),
                Position = 2,
                IsNullable = false,
                IsMemberInitializer = true
            },
            new()
            {
                Name = "Path",
                ParameterType = typeof(string),
                Position = 3,
                IsNullable = false,
                IsMemberInitializer = true
            }
        };

        /// <summary>
        /// Same lazy, cached lookup through Options as the other properties, here for the Garmin
        /// activity-type model.
        /// </summary>
        public JsonTypeInfo<global::GalroVex.Model.GarminConnect.ActivityType> ActivityType => _ActivityType ??= (JsonTypeInfo<global::GalroVex.Model.GarminConnect.ActivityType>)Options.GetTypeInfo(typeof(global::GalroVex.Model.GarminConnect.ActivityType));

        private JsonTypeInfo<global::GalroVex.Model.GarminConnect.ActivityType> Create_ActivityType(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::GalroVex.Model.GarminConnect.ActivityType>(options, out JsonTypeInfo<global::GalroVex.Model.GarminConnect.ActivityType> jsonTypeInfo))
            {
                // Unlike Cookie, ActivityType is created through its parameterless constructor,
                // and every property is then filled through metadata setters. That is why no
                // constructor-parameter metadata or parameterized creator appears here.
                JsonObjectInfoValues<global::GalroVex.Model.GarminConnect.ActivityType> objectInfo = new()
                {
                    ObjectCreator = static () => new global::GalroVex.Model.GarminConnect.ActivityType(),
                    PropertyMetadataInitializer = _ => ActivityTypePropInit(options),
                    ConstructorAttributeProviderFactory = static () => typeof(global::GalroVex.Model.GarminConnect.ActivityType).GetConstructor(InstanceMemberBindingFlags, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = ActivityTypeSerializeHandler,
                    PolymorphismOptions = new JsonPolymorphismOptions(),
                    TypeClassifierFactory = null
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::GalroVex.Model.GarminConnect.ActivityType>(options, objectInfo);
                // Null means ActivityType adds no number-handling override of its own beyond what
                // the options and each property's metadata define.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both branches, as for the other types, so the returned info points back to
            // this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CA1861 // Avoid constant arrays as arguments
