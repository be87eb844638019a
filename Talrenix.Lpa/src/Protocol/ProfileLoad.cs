/*
 * Flags choosing which profile sections to load. Default enables tolerances, targets, machine
 * application and advanced wire, and leaves the other four false.
 */
namespace Talrenix.Lpa.Protocol
{
	public struct ProfileLoad
	{
		public bool Tolerances;
		public bool Targets;
		public bool AdvancedWire;
		public bool MachineApplication;
		public bool Inputs;
		public bool Outputs;
		public bool CcdThreshold;
		public bool Learn;
		
		public static ProfileLoad Default
		{
			get {
				return new ProfileLoad { Tolerances = true, Targets = true, MachineApplication = true,
					AdvancedWire = true };		
			}
		}
		
	}
}
