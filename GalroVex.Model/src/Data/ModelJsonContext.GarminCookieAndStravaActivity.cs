#pragma warning disable CS8601 // Possible null reference assignment.
#pragma warning disable CS8603 // Possible null reference return.
#pragma warning disable CS0618 // Suppress obsolete warnings
namespace GalroVex.Model.Data
{
    partial class ModelJsonContext
    {
        /// <summary>
        /// Returns metadata for four string properties of GarminCookie. Each entry carries typed
        /// getter and setter delegates, so values move without reflection, and each maps a
        /// capitalized member to a lowercase JSON key.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] GarminCookiePropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The array length must equal the number of entries assigned below; a larger size
            // would leave null slots and a smaller one would throw on the last assignment.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::GalroVex.Model.GarminConnect.GarminCookie),
                Converter = null,
                Getter = static obj => ((global::GalroVex.Model.GarminConnect.GarminCookie)obj).Name,
                Setter = static (obj, value) => ((global::GalroVex.Model.GarminConnect.GarminCookie)obj).Name = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Name",
                JsonPropertyName = "name",
                AttributeProviderFactory = static () => typeof(global::GalroVex.Model.GarminConnect.GarminCookie).GetProperty("Name", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,null, typeof(string), global::System.Array.Empty<global::System.Type>(),null),
            });
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::GalroVex.Model.GarminConnect.GarminCookie),
                Converter = null,
                Getter = static obj => ((global::GalroVex.Model.GarminConnect.GarminCookie)obj).Value,
                Setter = static (obj, value) => ((global::GalroVex.Model.GarminConnect.GarminCookie)obj).Value = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Value",
                JsonPropertyName = "value",
                AttributeProviderFactory = static () => typeof(global::GalroVex.Model.GarminConnect.GarminCookie).GetProperty("Value", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,null, typeof(string), global::System.Array.Empty<global::System.Type>(),null),
            });
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::GalroVex.Model.GarminConnect.GarminCookie),
                Converter = null,
                Getter = static obj => ((global::GalroVex.Model.GarminConnect.GarminCookie)obj).Domain,
                Setter = static (obj, value) => ((global::GalroVex.Model.GarminConnect.GarminCookie)obj).Domain = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Domain",
                JsonPropertyName = "domain",
                AttributeProviderFactory = static () => typeof(global::GalroVex.Model.GarminConnect.GarminCookie).GetProperty("Domain", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,null, typeof(string), global::System.Array.Empty<global::System.Type>(),null),
    });
            // Path follows the same pattern as the first three entries, under the JSON key "path".
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::GalroVex.Model.GarminConnect.GarminCookie),
                Converter = null,
                Getter = static obj => ((global::GalroVex.Model.GarminConnect.GarminCookie)obj).Path,
                Setter = static (obj, value) => ((global::GalroVex.Model.GarminConnect.GarminCookie)obj).Path = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Path",
                JsonPropertyName = "path",
                AttributeProviderFactory = static () => typeof(global::GalroVex.Model.GarminConnect.GarminCookie).GetProperty("Path", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance,null, typeof(string), global::System.Array.Empty<global::System.Type>(),null),
    });
            // Entry order in the array is the order the metadata lists the properties.
            return properties;
        }

        /// <summary>
        /// Serializes a cookie directly, bypassing the per-property metadata. It writes keys
        /// through the PropName_ fields rather than literal strings.
        /// </summary>
        private void GarminCookieSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::GalroVex.Model.GarminConnect.GarminCookie? value)
        {
            // A null cookie becomes the JSON literal null and no object braces are written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Output keys keep a fixed order, for example
            // {"name":"a","value":"b","domain":"c","path":"/"}. A null string member is written as
            // a JSON null by WriteString.
            writer.WriteStartObject();
            writer.WriteString(PropName_name, value.Name);
            writer.WriteString(PropName_value, value.Value);
            writer.WriteString(PropName_domain, value.Domain);
            writer.WriteString(PropName_path, value.Path);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Metadata for type <see cref="global::GalroVex.Model.Strava.StravaActivity"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaActivity> StravaActivity
        {
            // The first access asks Options for the metadata and stores it in _StravaActivity, and
            // later accesses return the stored instance. The cast relies on GetTypeInfo returning
            // the generic JsonTypeInfo for this exact type.
            get => _StravaActivity ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaActivity>)Options.GetTypeInfo(typeof(global::GalroVex.Model.Strava.StravaActivity));
        }

        /// <summary>
        /// Produces StravaActivity metadata for the given options. A converter registered at
        /// runtime takes precedence, and object metadata is only built when none is found.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaActivity> Create_StravaActivity(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::GalroVex.Model.Strava.StravaActivity>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaActivity> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::GalroVex.Model.Strava.StravaActivity>
                {
                    // Deserialization needs a parameterless constructor because no parameterized
                    // creator or constructor-parameter metadata is given.
                    ObjectCreator = static () => new global::GalroVex.Model.Strava.StravaActivity(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => StravaActivityPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::GalroVex.Model.Strava.StravaActivity).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = StravaActivitySerializeHandler,
                    PolymorphismOptions = new global::System.Text.Json.Serialization.Metadata.JsonPolymorphismOptions(),
                    TypeClassifierFactory = null,
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Null means no type-level number handling is set, so the options' setting
                // applies.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both paths, including the custom-converter one, so the returned metadata
            // records this context as its resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS8601 // Possible null reference assignment.
#pragma warning restore CS8603 // Possible null reference return.
#pragma warning restore CS0618 // Suppress obsolete warnings
