// Stands in for the Garmin FIT SDK (Dynastream.Fit): developer data ids and field descriptions,
// looked up by developer data index and field number.
using System.Collections.Generic;

namespace Dynastream.Fit
{
    public class DeveloperFieldDescription
    {
        internal FieldDescriptionMesg Description { get; }
        internal DeveloperDataIdMesg DeveloperDataId { get; }

        internal DeveloperFieldDescription(FieldDescriptionMesg description, DeveloperDataIdMesg developerDataId)
        {
            Description = description;
            DeveloperDataId = developerDataId;
        }
    }

    public class DeveloperDataLookup
    {
        private readonly Dictionary<byte, DeveloperDataIdMesg> developerDataIds_ = [];
        private readonly Dictionary<(byte Index, byte Num), DeveloperFieldDescription> descriptions_ = [];

        public void Add(DeveloperDataIdMesg mesg)
        {
            if (mesg.GetDeveloperDataIndex() is { } index)
            {
                developerDataIds_[index] = mesg;
            }
        }

        /// <summary>
        /// Registers a field description; returns it, or null when it lacks its index or number or
        /// its developer data id is unknown.
        /// </summary>
        public DeveloperFieldDescription? Add(FieldDescriptionMesg mesg)
        {
            if (mesg.GetDeveloperDataIndex() is not { } index
                || mesg.GetFieldDefinitionNumber() is not { } num
                || !developerDataIds_.TryGetValue(index, out DeveloperDataIdMesg? developerDataId))
            {
                return null;
            }
            var description = new DeveloperFieldDescription(mesg, developerDataId);
            descriptions_[(index, num)] = description;
            return description;
        }

        public bool HasDeveloperDataId(byte index)
        {
            return developerDataIds_.ContainsKey(index);
        }

        internal DeveloperFieldDescription? GetDescription(byte developerDataIndex, byte num)
        {
            return descriptions_.GetValueOrDefault((developerDataIndex, num));
        }
    }

    /// <summary>Running totals of rolling counter fields, per message and field number.</summary>
    public class Accumulator
    {
        private readonly Dictionary<(ushort MesgNum, byte FieldNum), long> totals_ = [];

        public long Set(ushort mesgNum, byte fieldNum, long value)
        {
            totals_[(mesgNum, fieldNum)] = value;
            return value;
        }

        /// <summary>Adds the difference, modulo 2^bits, between the counter's new low bits and the total's.</summary>
        internal long Accumulate(ushort mesgNum, byte fieldNum, long value, int bits)
        {
            long mask = (1L << bits) - 1;
            long total = totals_.GetValueOrDefault((mesgNum, fieldNum));
            total += (value - total) & mask;
            totals_[(mesgNum, fieldNum)] = total;
            return total;
        }
    }
}
