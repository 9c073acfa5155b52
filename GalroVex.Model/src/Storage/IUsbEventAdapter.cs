namespace GalroVex.Model.Storage;

/// <summary>Reports usb devices coming and going.</summary>
public interface IUsbEventAdapter;
