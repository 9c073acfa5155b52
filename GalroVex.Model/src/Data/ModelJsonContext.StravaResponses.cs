/*
 * Supplies System.Text.Json metadata and direct writers for Strava activity data. The static
 * JsonEncodedText fields hold pre-encoded keys that every writer below shares. The public
 * type-info properties lazily fetch and cache metadata from Options, and the Create_ methods build
 * that metadata unless a runtime custom converter already covers the type. When serializing, the
 * paged activities writer emits its fields and hands the list to
 * ListStravaActivitySerializeHandler, while the upload response is written as an array whose
 * elements go to StravaUploadStatusSerializeHandler. StravaActivitySerializeHandler writes a
 * single activity as a flat object in a fixed key order.
 */
using GalroVex.Model;
using GalroVex.Model.GarminConnect;
using GalroVex.Model.Strava;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace GalroVex.Model.Data;

public partial class ModelJsonContext : JsonSerializerContext
{
    /// <summary>
    /// Each key is escaped and UTF-8 encoded once, when the class is initialized, so no write has
    /// to encode it again; the text must match the wire key exactly, including case. The order of
    /// these fields has no effect on output order, which the handlers' call sequence sets;
    /// "description", for example, is declared first but written near the end of an activity.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_description = global::System.Text.Json.JsonEncodedText.Encode("description");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_distance = global::System.Text.Json.JsonEncodedText.Encode("distance");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_name = global::System.Text.Json.JsonEncodedText.Encode("name");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_id = global::System.Text.Json.JsonEncodedText.Encode("id");

    /// <summary>
    /// The activity writer fills this key from the Type property, so the JSON key and the C# member
    /// name differ here; changing this string changes the key on the wire, not the property it
    /// reads.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_sport_type = global::System.Text.Json.JsonEncodedText.Encode("sport_type");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_display_type = global::System.Text.Json.JsonEncodedText.Encode("display_type");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_activity_type_display_name = global::System.Text.Json.JsonEncodedText.Encode("activity_type_display_name");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_private = global::System.Text.Json.JsonEncodedText.Encode("private");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_bike_id = global::System.Text.Json.JsonEncodedText.Encode("bike_id");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_athlete_gear_id = global::System.Text.Json.JsonEncodedText.Encode("athlete_gear_id");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_start_date = global::System.Text.Json.JsonEncodedText.Encode("start_date");

    /// <summary>
    /// One of several "_raw" keys that go out beside a matching plain key, such as start_date with
    /// start_date_local_raw and distance with distance_raw; both members of each pair are written,
    /// each from its own property.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_start_date_local_raw = global::System.Text.Json.JsonEncodedText.Encode("start_date_local_raw");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_start_time = global::System.Text.Json.JsonEncodedText.Encode("start_time");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_start_day = global::System.Text.Json.JsonEncodedText.Encode("start_day");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_distance_raw = global::System.Text.Json.JsonEncodedText.Encode("distance_raw");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_long_unit = global::System.Text.Json.JsonEncodedText.Encode("long_unit");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_short_unit = global::System.Text.Json.JsonEncodedText.Encode("short_unit");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_moving_time = global::System.Text.Json.JsonEncodedText.Encode("moving_time");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_moving_time_raw = global::System.Text.Json.JsonEncodedText.Encode("moving_time_raw");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_elapsed_time = global::System.Text.Json.JsonEncodedText.Encode("elapsed_time");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_elapsed_time_raw = global::System.Text.Json.JsonEncodedText.Encode("elapsed_time_raw");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_trainer = global::System.Text.Json.JsonEncodedText.Encode("trainer");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_static_map = global::System.Text.Json.JsonEncodedText.Encode("static_map");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_has_latlng = global::System.Text.Json.JsonEncodedText.Encode("has_latlng");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_commute = global::System.Text.Json.JsonEncodedText.Encode("commute");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_elevation_gain = global::System.Text.Json.JsonEncodedText.Encode("elevation_gain");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_elevation_unit = global::System.Text.Json.JsonEncodedText.Encode("elevation_unit");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_elevation_gain_raw = global::System.Text.Json.JsonEncodedText.Encode("elevation_gain_raw");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_activity_url = global::System.Text.Json.JsonEncodedText.Encode("activity_url");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_activity_url_for_twitter = global::System.Text.Json.JsonEncodedText.Encode("activity_url_for_twitter");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_twitter_msg = global::System.Text.Json.JsonEncodedText.Encode("twitter_msg");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_is_new = global::System.Text.Json.JsonEncodedText.Encode("is_new");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_is_changing_type = global::System.Text.Json.JsonEncodedText.Encode("is_changing_type");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_suffer_score = global::System.Text.Json.JsonEncodedText.Encode("suffer_score");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_workout_type = global::System.Text.Json.JsonEncodedText.Encode("workout_type");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_flagged = global::System.Text.Json.JsonEncodedText.Encode("flagged");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_hide_power = global::System.Text.Json.JsonEncodedText.Encode("hide_power");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_hide_heartrate = global::System.Text.Json.JsonEncodedText.Encode("hide_heartrate");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_leaderboard_opt_out = global::System.Text.Json.JsonEncodedText.Encode("leaderboard_opt_out");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_visibility = global::System.Text.Json.JsonEncodedText.Encode("visibility");

    /// <summary>
    /// Used by the response writer, and also appears as JsonPropertyName in the Models descriptor;
    /// the two must spell the key the same way, or writing and reading will use different keys.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_models = global::System.Text.Json.JsonEncodedText.Encode("models");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_page = global::System.Text.Json.JsonEncodedText.Encode("page");

    /// <summary>
    /// Uses camelCase while the activity keys are snake_case; it must match the "perPage"
    /// JsonPropertyName in the property descriptors so that reading and writing agree.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_perPage = global::System.Text.Json.JsonEncodedText.Encode("perPage");

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "11.0.15.3018")]
    private static readonly global::System.Text.Json.JsonEncodedText PropName_total = global::System.Text.Json.JsonEncodedText.Encode("total");

    /// <summary>
    /// Writes one activity straight to the writer, calling Utf8JsonWriter methods for most members
    /// and passing only the nullable numbers and the nullable boolean through JsonSerializer. The
    /// output is a single flat object with no nested members.
    /// </summary>
    private void StravaActivitySerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::GalroVex.Model.Strava.StravaActivity? value)
    {
        // A null activity becomes a JSON null token instead of being skipped, so an enclosing
        // array or property still holds a value and the JSON stays valid.
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        // The order of the writes between here and WriteEndObject is the key order in the output,
        // so readers that depend on position see exactly this sequence.
        writer.WriteStartObject();

        writer.WriteNumber(PropName_id, value.Id);
        // For a string member, this overload writes JSON null when the value is null, so the key
        // is always present rather than left out.
        writer.WriteString(PropName_name, value.Name);
        writer.WriteString(PropName_sport_type, value.Type);
        writer.WriteString(PropName_display_type, value.DisplayType);
        writer.WriteString(PropName_activity_type_display_name, value.ActivityTypeDisplayName);
        writer.WriteBoolean(PropName_private, value.Private);
        // Utf8JsonWriter has no WriteNumber overload for a nullable long, so the key goes out
        // first and the value is then written by the NullableInt64 metadata. That writes null when
        // BikeId has no value and a number otherwise.
        writer.WritePropertyName(PropName_bike_id);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.BikeId, NullableInt64);
        // Same two-step pattern as bike_id: a missing AthleteGearId becomes JSON null, and a
        // present one becomes a plain number.
        writer.WritePropertyName(PropName_athlete_gear_id);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.AthleteGearId, NullableInt64);
        // StartDate is handed to WriteString, so it comes out as a JSON string; the form of that
        // string depends on the property's type, which is not defined here.
        writer.WriteString(PropName_start_date, value.StartDate);
        // The raw value is written as a JSON number, while start_date, start_time and start_day
        // beside it are strings.
        writer.WriteNumber(PropName_start_date_local_raw, value.StartDateLocalRaw);
        writer.WriteString(PropName_start_time, value.StartTime);
        writer.WriteString(PropName_start_day, value.StartDay);
        // Distance goes out as a string, and its numeric form follows as distance_raw; the unit
        // strings come next, written separately from both.
        writer.WriteString(PropName_distance, value.Distance);
        writer.WriteNumber(PropName_distance_raw, value.DistanceRaw);
        writer.WriteString(PropName_long_unit, value.LongUnit);
        writer.WriteString(PropName_short_unit, value.ShortUnit);
        writer.WriteString(PropName_moving_time, value.MovingTime);
        // MovingTime and ElapsedTime each follow the same pattern: a string first, then a numeric
        // "_raw" partner right after it.
        writer.WriteNumber(PropName_moving_time_raw, value.MovingTimeRaw);
        writer.WriteString(PropName_elapsed_time, value.ElapsedTime);
        writer.WriteNumber(PropName_elapsed_time_raw, value.ElapsedTimeRaw);
        writer.WriteBoolean(PropName_trainer, value.Trainer);
        writer.WriteString(PropName_static_map, value.StaticMap);
        writer.WriteBoolean(PropName_has_latlng, value.HasLatLng);
        // Commute is a nullable boolean, so it uses the NullableBoolean metadata after an explicit
        // property name. Its three states come out as true, false or null, where WriteBoolean
        // could only give two.
        writer.WritePropertyName(PropName_commute);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.Commute, NullableBoolean);
        writer.WriteString(PropName_elevation_gain, value.ElevationGain);
        writer.WriteString(PropName_elevation_unit, value.ElevationUnit);
        // The numeric elevation value follows its string and unit keys, the same string-then-raw
        // pairing used for distance and times.
        writer.WriteNumber(PropName_elevation_gain_raw, value.ElevationGainRaw);
        writer.WriteString(PropName_description, value.Description);
        writer.WriteString(PropName_activity_url, value.ActivityUrl);
        writer.WriteString(PropName_activity_url_for_twitter, value.ActivityUrlForTwitter);
        writer.WriteString(PropName_twitter_msg, value.TwitterMsg);
        writer.WriteBoolean(PropName_is_new, value.IsNew);
        writer.WriteBoolean(PropName_is_changing_type, value.IsChangingType);
        // SufferScore and WorkoutType are nullable ints and use the NullableInt32 metadata, so an
        // unset value is written as null instead of 0.
        writer.WritePropertyName(PropName_suffer_score);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.SufferScore, NullableInt32);
        writer.WritePropertyName(PropName_workout_type);
        global::System.Text.Json.JsonSerializer.Serialize(writer, value.WorkoutType, NullableInt32);
        writer.WriteBoolean(PropName_flagged, value.Flagged);
        writer.WriteBoolean(PropName_hide_power, value.HidePower);
        writer.WriteBoolean(PropName_hide_heartrate, value.HideHeartRate);
        writer.WriteBoolean(PropName_leaderboard_opt_out, value.LeaderboardOptOut);
        // Visibility is the last key and is written as a string, which is JSON null if it is null.
        writer.WriteString(PropName_visibility, value.Visibility);

        // This must pair with WriteStartObject above; Utf8JsonWriter throws when the nesting is
        // unbalanced, unless validation has been turned off.
        writer.WriteEndObject();
    }

    /// <summary>
    /// The JsonTypeInfo for <see cref="global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse"/>.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse> StravaTrainingActivitiesResponse
    {
        // The first read calls Options.GetTypeInfo, which resolves through the options' resolver
        // chain, and the result is stored in the property's backing field. Later reads return the
        // cached instance. The cast is needed because GetTypeInfo returns the non-generic
        // JsonTypeInfo.
        get => field ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse>)Options.GetTypeInfo(typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse));
    }

    /// <summary>
    /// Builds the object metadata for the paged activities response: how to create one, how to find
    /// its four properties, and which direct writer to use.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse> Create_StravaTrainingActivitiesResponse(global::System.Text.Json.JsonSerializerOptions options)
    {
        // If the options carry a converter for this type added at runtime, this call returns
        // metadata wrapping that converter, and the object description below is skipped entirely.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse>? jsonTypeInfo))
        {
            // ObjectCreator needs a parameterless constructor. The property list is built lazily
            // through PropertyMetadataInitializer, which captures options, and SerializeHandler
            // lets serialization use the direct writer instead of walking the property
            // descriptors.
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse> objectInfo = new()
            {
                ObjectCreator = static () => new global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse(),
                PropertyMetadataInitializer = _ => StravaTrainingActivitiesResponsePropInit(options),
                ConstructorAttributeProviderFactory = static () => typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly, binder: null, global::System.Type.EmptyTypes, modifiers: null),
                SerializeHandler = StravaTrainingActivitiesResponseSerializeHandler,
            };

            // Turns the description into a JsonTypeInfo tied to these options; the descriptors
            // from StravaTrainingActivitiesResponsePropInit are used for reading and for any path
            // that does not use the direct writer.
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse>(options, objectInfo);
        }

        // Set in both branches, including the custom-converter case, so the returned metadata
        // records this context as the resolver that produced it.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Returns one descriptor per serialized property, in the order Models, Page, PerPage, Total;
    /// each one pairs a getter and setter lambda with its JSON key.
    /// </summary>
    private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] StravaTrainingActivitiesResponsePropInit(global::System.Text.Json.JsonSerializerOptions options)
    {
        // The length must equal the number of descriptors filled in below; adding a property means
        // growing this array and assigning the next index.
        var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

        // Converter is left null, so the converter for List<StravaActivity> is taken from the
        // options. The getter and setter cast the untyped object to the response type, so they
        // only work on instances of that type.
        var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::GalroVex.Model.Strava.StravaActivity>>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse),
            Converter = null,
            Getter = static obj => ((global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse)obj).Models,
            Setter = static (obj, value) => ((global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse)obj).Models = value,
            AttributeProviderFactory = static () => typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse).GetProperty("Models", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly, null, typeof(global::System.Collections.Generic.List<global::GalroVex.Model.Strava.StravaActivity>), global::System.Type.EmptyTypes, null),
            PropertyName = "Models",
            JsonPropertyName = "models"
        };

        // CreatePropertyInfo combines the descriptor with the options, which supply naming and
        // converter settings, and produces the property metadata kept at index 0.
        properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::GalroVex.Model.Strava.StravaActivity>>(options, info0);
        // Marks Models as non-nullable for both getting and setting. When the options enforce
        // nullable annotations, a null list then throws during serialization or deserialization;
        // without that option, these flags change nothing.
        properties[0].IsGetNullable = false;
        properties[0].IsSetNullable = false;

        // Page is a non-nullable int, so no nullability flags are set on it; an absent "page" key
        // leaves whatever value the constructor gave it.
        var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse),
            Converter = null,
            Getter = static obj => ((global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse)obj).Page,
            Setter = static (obj, value) => ((global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse)obj).Page = value,
            AttributeProviderFactory = static () => typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse).GetProperty("Page", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly, null, typeof(int), global::System.Type.EmptyTypes, null),
            PropertyName = "Page",
            JsonPropertyName = "page"
        };

        // Stored at index 1, after Models, which keeps the array in declaration order.
        properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info1);

        // PerPage follows the same int pattern, but its JSON key is camelCase.
        var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse),
            Converter = null,
            Getter = static obj => ((global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse)obj).PerPage,
            Setter = static (obj, value) => ((global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse)obj).PerPage = value,
            AttributeProviderFactory = static () => typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse).GetProperty("PerPage", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly, null, typeof(int), global::System.Type.EmptyTypes, null),
            PropertyName = "PerPage",
            JsonPropertyName = "perPage"
        };

        // Stored at index 2.
        properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info2);

        // Total is the last int descriptor and fills the final slot of the four-element array.
        var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse),
            Converter = null,
            Getter = static obj => ((global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse)obj).Total,
            Setter = static (obj, value) => ((global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse)obj).Total = value,
            AttributeProviderFactory = static () => typeof(global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse).GetProperty("Total", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly, null, typeof(int), global::System.Type.EmptyTypes, null),
            PropertyName = "Total",
            JsonPropertyName = "total"
        };

        // Index 3 is the last valid slot for an array of length 4.
        properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info3);

        return properties;
    }

    /// <summary>
    /// Writes the paged response as an object with keys models, page, perPage and total. A null
    /// response becomes JSON null, just as for a single activity.
    /// </summary>
    private void StravaTrainingActivitiesResponseSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::GalroVex.Model.Strava.StravaTrainingActivitiesResponse? value)
    {
        if (value == null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartObject();

        // The key is written here because ListStravaActivitySerializeHandler is given only the
        // writer and the list, not the property name.
        writer.WritePropertyName(PropName_models);
        ListStravaActivitySerializeHandler(writer, value.Models);
        // The three paging numbers come after the list and are written as plain JSON numbers.
        writer.WriteNumber(PropName_page, value.Page);
        writer.WriteNumber(PropName_perPage, value.PerPage);
        writer.WriteNumber(PropName_total, value.Total);

        writer.WriteEndObject();
    }

    /// <summary>
    /// The JsonTypeInfo for <see cref="global::GalroVex.Model.Strava.StravaUploadResponse"/>.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadResponse> StravaUploadResponse
    {
        // Cached the same way as the other type-info properties: looked up from Options on first
        // read, then returned from the backing field.
        get => field ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadResponse>)Options.GetTypeInfo(typeof(global::GalroVex.Model.Strava.StravaUploadResponse));
    }

    /// <summary>
    /// StravaUploadResponse is described as a list of StravaUploadStatus, not as an object with
    /// properties, so it serializes as a JSON array.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadResponse> Create_StravaUploadResponse(global::System.Text.Json.JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::GalroVex.Model.Strava.StravaUploadResponse>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadResponse>? jsonTypeInfo))
        {
            // Collection metadata needs no property initializer, because elements are serialized
            // and the response's own properties are not. ObjectCreator gives deserialization an
            // empty instance to add elements to.
            global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::GalroVex.Model.Strava.StravaUploadResponse> collectionInfo = new()
            {
                ObjectCreator = static () => new global::GalroVex.Model.Strava.StravaUploadResponse(),
                SerializeHandler = StravaUploadResponseSerializeHandler,
            };

            // The second type argument sets the element type, so each array item is read and
            // written with the StravaUploadStatus metadata.
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::GalroVex.Model.Strava.StravaUploadResponse, global::GalroVex.Model.Strava.StravaUploadStatus>(options, collectionInfo);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    /// <summary>
    /// Writes the upload response as a JSON array with one entry per status, in index order.
    /// </summary>
    private void StravaUploadResponseSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::GalroVex.Model.Strava.StravaUploadResponse? value)
    {
        // A null response writes JSON null, not an empty array, so readers can tell a missing list
        // from an empty one.
        if (value is null)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStartArray();

        // Walks the list by Count and indexer; an empty list writes just "[]".
        for (int i = 0; i < value.Count; i++)
        {
            // Each element is handed to the status writer, which is the same one registered as
            // SerializeHandler in Create_StravaUploadStatus.
            StravaUploadStatusSerializeHandler(writer, value[i]);
        }

        // Closes the array opened above; the start and end calls must pair, or the writer throws
        // when it validates nesting.
        writer.WriteEndArray();
    }

    /// <summary>
    /// The JsonTypeInfo for <see cref="global::GalroVex.Model.Strava.StravaUploadStatus"/>.
    /// </summary>
    public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadStatus> StravaUploadStatus
    {
        // Looks up StravaUploadStatus metadata from Options on first read and caches it, just as
        // the other type-info properties do.
        get => field ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadStatus>)Options.GetTypeInfo(typeof(global::GalroVex.Model.Strava.StravaUploadStatus));
    }

    /// <summary>
    /// Builds object metadata for a single upload status, in the same shape as
    /// Create_StravaTrainingActivitiesResponse.
    /// </summary>
    private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadStatus> Create_StravaUploadStatus(global::System.Text.Json.JsonSerializerOptions options)
    {
        // A runtime converter registered in the options for this type takes precedence, and the
        // object description is skipped.
        if (!TryGetTypeInfoForRuntimeCustomConverter<global::GalroVex.Model.Strava.StravaUploadStatus>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::GalroVex.Model.Strava.StravaUploadStatus>? jsonTypeInfo))
        {
            // The properties come from StravaUploadStatusPropInit, called lazily with the captured
            // options, and writing uses StravaUploadStatusSerializeHandler.
            global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::GalroVex.Model.Strava.StravaUploadStatus> objectInfo = new()
            {
                ObjectCreator = static () => new global::GalroVex.Model.Strava.StravaUploadStatus(),
                PropertyMetadataInitializer = _ => StravaUploadStatusPropInit(options),
                ConstructorAttributeProviderFactory = static () => typeof(global::GalroVex.Model.Strava.StravaUploadStatus).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.DeclaredOnly, binder: null, global::System.Type.EmptyTypes, modifiers: null),
                SerializeHandler = StravaUploadStatusSerializeHandler,
            };

            // Combines the description with the options to produce the status metadata, which the
            // upload response list also uses for its elements.
            jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::GalroVex.Model.Strava.StravaUploadStatus>(options, objectInfo);
        }

        // Records this context as the originating resolver in both branches before the metadata is
        // returned.
        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }
}
