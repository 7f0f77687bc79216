using UnityEngine;

namespace ScreenFaderComponents.Actions{
	/// <summary>
	/// Need to implement standard IParametrizedAction interface
	/// </summary>
	/// <see cref="ScreenFaderComponents.Actions.IAction"/>
	public interface IParametrizedAction{

		/// <summary>
		/// Method to call another class method with parameters
		/// </summary>
		/// <param name="args">Arguments.</param>
		void Execute(params object[] args);

		/// <summary>
		/// Should be true if action was completed successfully of if action can't be executed for some reason
		/// </summary>
		bool Completed{get;set;}
	}
}
