/*
 * Builds workflow graph nodes from F# lists. Activities and Choices map each input through a
 * factory closure that is handed this builder, so all nodes built on one instance share its
 * activity registry and its reference counter. NextRef turns that counter into references that
 * keep counting across calls.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Collections.Generic;
using WorkflowClosures;

namespace BriveRel.Sdk.FSharp
{
	public class WorkflowGraphBuilder
	{
		private readonly HashSet<string> registeredActivities = new HashSet<string>();

		/// <summary>
		/// Only NextRef changes this field, and nothing resets it.
		/// </summary>
		private int counter;

		public IReadOnlyCollection<string> RegisteredActivities
		{
			get
			{
				return this.registeredActivities;
			}
		}

		public void RegisterActivity(string activityName)
		{
			this.registeredActivities.Add(activityName);
		}

		public string NextRef(string prefix)
		{
			// The counter is incremented before formatting, so numbering starts at 1: the first
			// NextRef("act") returns "act1", and the next returns "act2".
			this.counter++;
			FSharpFunc<string, FSharpFunc<int, string>> format = new Closures.StringToIntFuncForwarder(ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<string, FSharpFunc<int, string>>, Unit, string, string, Tuple<string, int>>("%s%d")));
			return format.Invoke(prefix).Invoke(this.counter);
		}

		public FSharpList<ControlFlowNode> Activities(FSharpList<string> activityNames)
		{
			return ListModule.Map(new Closures.ActivityNodeFactory { @this = this }, activityNames);
		}

		public FSharpList<ChoiceCase> Choices(FSharpList<Tuple<string, string>> cases)
		{
			return ListModule.Map(new Closures.ActivityChoiceFactory { @this = this }, cases);
		}
	}
}
