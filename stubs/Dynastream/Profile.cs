// Stands in for the Garmin FIT SDK (Dynastream.Fit): lookups in the FIT profile's messages and
// fields (the table itself is in ProfileData.cs).
using System.Collections.Generic;
using System.Linq;

namespace Dynastream.Fit
{
    public partial class Profile
    {
        /// <summary>A component: the next <c>Bits</c> bits of a field's value fill field <c>FieldNum</c>.</summary>
        internal sealed record ComponentInfo(byte FieldNum, int Bits, double Scale, double Offset, bool Accumulate);

        internal sealed record FieldInfo(byte Num, string Name, byte Type, double Scale, double Offset, bool IsAccumulated, Type ProfileType, ComponentInfo[]? Components = null);

        internal sealed class MesgInfo
        {
            public ushort Num { get; }
            public string Name { get; }
            public Dictionary<byte, FieldInfo> FieldsByNum { get; }

            public MesgInfo(ushort num, string name, FieldInfo[] fields)
            {
                Num = num;
                Name = name;
                FieldsByNum = fields.ToDictionary(f => f.Num);
            }
        }

        private static readonly Dictionary<ushort, MesgInfo> mesgsByNum_;

        static Profile()
        {
            // Built here, after every field initializer of the partial class (mesgs_ is in another file).
            mesgsByNum_ = mesgs_.ToDictionary(m => m.Num);
        }

        /// <summary>
        /// A new message of the profile with every field of it, none holding a value; null for a
        /// message number the profile does not know.
        /// </summary>
        public static Mesg GetMesg(ushort globalMesgNum)
        {
            if (!mesgsByNum_.TryGetValue(globalMesgNum, out MesgInfo? info))
            {
                return null!;
            }
            Mesg mesg = new Mesg(info.Name, info.Num);
            foreach (FieldInfo field in info.FieldsByNum.Values)
            {
                mesg.SetField(new Field(field));
            }
            return mesg;
        }

        internal static MesgInfo? GetMesgInfo(ushort globalMesgNum)
        {
            return mesgsByNum_.GetValueOrDefault(globalMesgNum);
        }

        internal static FieldInfo? GetFieldInfo(ushort globalMesgNum, byte fieldNum)
        {
            return GetMesgInfo(globalMesgNum)?.FieldsByNum.GetValueOrDefault(fieldNum);
        }

        internal static FieldInfo? GetFieldInfo(ushort globalMesgNum, string fieldName)
        {
            return GetMesgInfo(globalMesgNum)?.FieldsByNum.Values.FirstOrDefault(f => f.Name == fieldName);
        }
    }
}
