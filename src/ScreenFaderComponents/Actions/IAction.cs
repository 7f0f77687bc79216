using UnityEngine;

namespace ScreenFaderComponents.Actions{
	/// <summary>
	/// Need to implement standard IAction interface
	/// </summary>
	/// <see cref="ScreenFaderComponents.Actions.IParametrizedAction"/>
	public interface IAction{

		/// <summary>
		/// Execute simple action
		/// </summary>
		void Execute();

		/// <summary>
		/// Should be true if action was completed successfully of if action can't be executed for some reason
		/// </summary>
		bool Completed{get;set;}
	}
}
