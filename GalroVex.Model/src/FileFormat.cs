using System.Xml;

namespace GalroVex.Model;

/// <summary>
/// The file formats the editor opens today. <see cref="Detect"/> reads what is actually in the bytes,
/// which is what a picked file gets when the extension is a lie.
/// </summary>
public sealed record FileFormat {
	public static readonly FileFormat Fit = new FileFormat("fit", null);
	public static readonly FileFormat Tcx = new FileFormat("tcx", "TrainingCenterDatabase");
	public static readonly FileFormat Gpx = new FileFormat("gpx", "gpx");

	public static readonly IReadOnlyList<FileFormat> All = [Fit, Tcx, Gpx];

	readonly string? _xmlRootElement;

	FileFormat(string key, string? xmlRootElement) {
		Key = key;
		_xmlRootElement = xmlRootElement;
	}

	/// <summary>The key doubles as the preferred extension. Case lives in <see cref="Name"/>, not here.</summary>
	public string Key { get; }

	/// <summary>Dot-prefixed, ready for filenames and pickers.</summary>
	public string Extension => "." + Key;

	/// <summary>Display name, upper case.</summary>
	public string Name => Key.ToUpperInvariant();

	/// <summary>
	/// Exact, case-sensitive match: "FIT" finds nothing, only "fit" does.
	/// </summary>
	public static FileFormat? FindByKey(string key) =>
		All.FirstOrDefault(f => f.Key == key);

	/// <summary>
	/// Maps a file name to a format by its extension, ignoring case.
	/// </summary>
	public static FileFormat? FindByFileName(string? fileName) {
		if (fileName is null) {
			return null;
		}

		// Extensions are matched in list order against the end of the name, so "ride.FIT" and
		// "a.tcx.gpx" resolve by their last extension only.
		return All.FirstOrDefault(f => fileName.EndsWith(f.Extension, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>The format for these bytes, from their content rather than their name. Null when nothing we support.</summary>
	public static FileFormat? Detect(byte[] bytes) {
		// The binary check runs before any XML parse, so FIT bytes never reach the XML reader.
		if (FitBytes.LooksLikeFit(bytes)) {
			return Fit;
		}

		var root = ReadXmlRootElementName(bytes);
		if (root is null) {
			return null;
		}

		// Only formats with a root name can match; Fit has null here and a real element name is
		// never null.
		return All.FirstOrDefault(f => f._xmlRootElement == root);
	}

	/// <summary>
	/// <see cref="Detect"/>, falling back to FIT on the grounds that FIT is what this app edits and
	/// the binary parser then says no more precisely than an XML guess would.
	/// </summary>
	public static FileFormat DetectOrAssumeFit(byte[] bytes) => Detect(bytes) ?? Fit;

	public override string ToString() => Name;

	/// <summary>
	/// Name of the root element, or null if there is no readable XML (text, garbage, truncated input).
	/// Prefix-stripped: some writers use plain <c>TrainingCenterDatabase</c>, others
	/// <c>ns0:TrainingCenterDatabase</c>.
	/// </summary>
	static string? ReadXmlRootElementName(byte[] bytes) {
		try {
			using var stream = new MemoryStream(bytes);
			using var reader = XmlReader.Create(stream, new XmlReaderSettings {
				DtdProcessing = DtdProcessing.Ignore,  // no entity resolution of untrusted local files
				XmlResolver = null,
			});
			// The first element is the root; declarations, comments and whitespace before it are
			// skipped.
			while (reader.Read()) {
				if (reader.NodeType == XmlNodeType.Element) {
					// LocalName drops any prefix, so both plain and prefixed roots compare equal
					// to the stored name.
					return reader.LocalName;
				}
			}
		} catch (XmlException) {
			// Not XML. Fall through to null.
		}

		return null;
	}
}
