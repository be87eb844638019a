/*
 * An Instruction that also keeps the CommandStructure it was framed from, next to the response
 * handler passed to the base.
 */
using Talrenix.Communications;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Protocol
{
	public class LpaInstruction : Instruction
	{
		CommandStructure _cs;
		
		public CommandStructure Structure { get { return (_cs); } }
		
		public LpaInstruction(CommandStructure cs, PredicateEventHandler<ResponseEventArgs> handler) : base(handler)
		{
			this._cs = cs;
		}
	}
}
