namespace GalroVex.Model.Storage;

/// <summary>A usb event adapter that does nothing.</summary>
public class NullUsbEventAdapter : IUsbEventAdapter {}
