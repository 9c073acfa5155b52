/*
 * Bus event carrying the vendor id string of an attached USB device.
 */
namespace GalroVex.Model.Bus;
public sealed record UsbDeviceAttached(string VendorId) : IEvent;
