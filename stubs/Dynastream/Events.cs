// Stands in for the Garmin FIT SDK (Dynastream.Fit): the decoder's event arguments and handlers.
using System;

namespace Dynastream.Fit
{
    public class MesgEventArgs : EventArgs
    {
        public Mesg mesg = null!;
    }

    public class MesgDefinitionEventArgs : EventArgs
    {
        public MesgDefinition mesgDef = null!;

        public MesgDefinitionEventArgs()
        {
        }

        /// <summary>
        /// This stub stores the definition itself, whereas the SDK stores a copy.
        /// </summary>
        public MesgDefinitionEventArgs(MesgDefinition def)
        {
            mesgDef = def;
        }
    }

    public class DeveloperFieldDescriptionEventArgs : EventArgs
    {
        public DeveloperFieldDescription Description { get; }

        public DeveloperFieldDescriptionEventArgs(DeveloperFieldDescription description)
        {
            Description = description;
        }
    }

    public delegate void MesgEventHandler(object sender, MesgEventArgs e);

    public delegate void MesgDefinitionEventHandler(object sender, MesgDefinitionEventArgs e);
}
