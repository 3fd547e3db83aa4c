/*
 * Closures that adapt F# functions for building a workflow graph. Two pairs of classes forward a
 * curried string-then-int function to a wrapped function, and each partial result is wrapped again
 * in a forwarder of the same shape. Two factory classes turn an activity name, or a condition and
 * name pair, into an ActivityNode. Each factory first calls RegisterActivity on the
 * WorkflowGraphBuilder held in its @this field, then sets the node's NodeRef from NextRef("act").
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace WorkflowClosures
{
	internal static class Closures
	{
		/// <summary>
		/// Passes each argument unchanged to InnerFunction; StringToIntFuncForwarder.Invoke creates
		/// these.
		/// </summary>
		[Serializable]
		internal sealed class IntToStringForwarder : FSharpFunc<int, string>
		{
			[DebuggerNonUserCode]
			internal IntToStringForwarder(FSharpFunc<int, string> innerFunction)
			{
				this.InnerFunction = innerFunction;
			}

			public override string Invoke(int value)
			{
				return this.InnerFunction.Invoke(value);
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<int, string> InnerFunction;
		}

		[Serializable]
		internal sealed class StringToIntFuncForwarder : FSharpFunc<string, FSharpFunc<int, string>>
		{
			[DebuggerNonUserCode]
			internal StringToIntFuncForwarder(FSharpFunc<string, FSharpFunc<int, string>> outerFunction)
			{
				this.OuterFunction = outerFunction;
			}

			public override FSharpFunc<int, string> Invoke(string value)
			{
				FSharpFunc<int, string> o = this.OuterFunction.Invoke(value);
				// The caller gets a new forwarder rather than o itself: if OuterFunction("x")
				// returns f, then the result's Invoke(3) returns f.Invoke(3).
				return new Closures.IntToStringForwarder(o);
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<string, FSharpFunc<int, string>> OuterFunction;
		}

		[Serializable]
		internal sealed class ActivityChoiceFactory : FSharpFunc<Tuple<string, string>, BriveRel.ChoiceCase>
		{
			public override BriveRel.ChoiceCase Invoke(Tuple<string, string> tupledArg)
			{
				string condition = tupledArg.Item1;
				string activityName = tupledArg.Item2;
				// Both factories call RegisterActivity before NextRef, once each per Invoke, so
				// every node they build gets exactly one RegisterActivity call and one NextRef
				// call.
				@this.RegisterActivity(activityName);
				BriveRel.ActivityNode activityNode = new BriveRel.ActivityNode(activityName);
				activityNode.NodeRef = @this.NextRef("act");
				// The condition string is passed through unchanged and paired with the new node.
				return new BriveRel.ChoiceCase(condition, activityNode);
			}

			/// <summary>
			/// No constructor sets this field, so it must be assigned before Invoke is called or
			/// the dereference throws NullReferenceException.
			/// </summary>
			public BriveRel.Sdk.FSharp.WorkflowGraphBuilder @this;
		}

		[Serializable]
		internal sealed class ActivityNodeFactory : FSharpFunc<string, BriveRel.ControlFlowNode>
		{
			public override BriveRel.ControlFlowNode Invoke(string activityName)
			{
				@this.RegisterActivity(activityName);
				BriveRel.ActivityNode activityNode = new BriveRel.ActivityNode(activityName);
				activityNode.NodeRef = @this.NextRef("act");
				// The concrete ActivityNode is returned as its ControlFlowNode base type.
				return activityNode;
			}

			public BriveRel.Sdk.FSharp.WorkflowGraphBuilder @this;
		}

		[Serializable]
		internal sealed class IntToStringWrapper : FSharpFunc<int, string>
		{
			[DebuggerNonUserCode]
			internal IntToStringWrapper(FSharpFunc<int, string> innerFunction)
			{
				this.InnerFunction = innerFunction;
			}

			public override string Invoke(int value)
			{
				return this.InnerFunction.Invoke(value);
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<int, string> InnerFunction;
		}

		/// <summary>
		/// Same forwarding as StringToIntFuncForwarder, but each partial result is wrapped in an
		/// IntToStringWrapper.
		/// </summary>
		[Serializable]
		internal sealed class StringToIntFuncWrapper : FSharpFunc<string, FSharpFunc<int, string>>
		{
			[DebuggerNonUserCode]
			internal StringToIntFuncWrapper(FSharpFunc<string, FSharpFunc<int, string>> outerFunction)
			{
				this.OuterFunction = outerFunction;
			}

			public override FSharpFunc<int, string> Invoke(string value)
			{
				FSharpFunc<int, string> o = this.OuterFunction.Invoke(value);
				return new Closures.IntToStringWrapper(o);
			}

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public FSharpFunc<string, FSharpFunc<int, string>> OuterFunction;
		}
	}
}
