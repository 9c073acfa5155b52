/*
 * Bus event carrying the vendor id string of a removed USB device.
 */
namespace GalroVex.Model.Bus;
public sealed record UsbDeviceRemoved(string VendorId) : IEvent;
