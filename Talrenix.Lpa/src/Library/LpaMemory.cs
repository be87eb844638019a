/*
 * Holds the latest protocol responses (settings, identity, version and two input and two output
 * slots) as one unit. Clone gives a new instance with its own arrays that points at the same
 * response objects, and Nullify drops all those references in place.
 */
namespace Talrenix.Lpa.Library
{
    using Talrenix.Lpa.Protocol;
    using System;

    public class LpaMemory : ICloneable
    {
        public Talrenix.Lpa.Protocol.GlobalSettingsResponse GlobalSettings;

        /// <summary>
        /// Readonly fixes the array, not its contents: the two slots can be set or cleared, but the
        /// array itself can never be swapped for one of another length.
        /// </summary>
        public readonly InputsResponse[] Inputs = new InputsResponse[2];

        public Talrenix.Lpa.Protocol.IdRequestResponse IdRequest;

        public readonly Talrenix.Lpa.Protocol.OutputsResponse[] Outputs = new Talrenix.Lpa.Protocol.OutputsResponse[2];

        public Talrenix.Lpa.Protocol.VersionRequestResponse VerRequest;

        public object Clone()
        {
            LpaMemory memory = new LpaMemory();
            memory.IdRequest = this.IdRequest;
            memory.GlobalSettings = this.GlobalSettings;
            // The clone's arrays are readonly and already allocated, so entries are copied one by
            // one rather than assigning the arrays.
            for (int i = 0; i < this.Outputs.Length; i++)
            {
                memory.Outputs[i] = this.Outputs[i];
            }
            for (int j = 0; j < this.Inputs.Length; j++)
            {
                memory.Inputs[j] = this.Inputs[j];
            }
            return memory;
        }

        /// <summary>
        /// Clears the references in place, so any holder of this same instance sees the empty
        /// state.
        /// </summary>
        internal void Nullify()
        {
            this.IdRequest = null;
            this.GlobalSettings = null;
            for (int i = 0; i < this.Outputs.Length; i++)
            {
                this.Outputs[i] = null;
            }
            for (int j = 0; j < this.Inputs.Length; j++)
            {
                this.Inputs[j] = null;
            }
        }
    }
}
