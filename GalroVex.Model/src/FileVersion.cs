/*
 * Gives FileVersion a constructor that stores a name with its bytes.
 */
namespace GalroVex.Model;

public partial class FileVersion
{
    public FileVersion(string name, byte[] bytes)
    {
        Name = name;
        Bytes = bytes;
    }
}
