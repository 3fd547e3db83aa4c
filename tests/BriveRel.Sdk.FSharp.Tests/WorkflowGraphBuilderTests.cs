/*
 * Checks the builder through its public methods. Each activity name yields a node in input order
 * with a fresh "act" reference, choice cases keep their conditions and continue the same counter,
 * and each name is registered once.
 */
using BriveRel;
using BriveRel.Sdk.FSharp;
using Microsoft.FSharp.Collections;
using System;
using System.Linq;
using Xunit;

public class WorkflowGraphBuilderTests
{
	[Fact]
	public void ActivitiesGiveRegisteredNodesWithFreshRefs()
	{
		WorkflowGraphBuilder builder = new WorkflowGraphBuilder();
		ControlFlowNode[] nodes = builder.Activities(ListModule.OfArray(new[] { "validate", "ship", "validate" })).ToArray();
		Assert.Equal(new[] { "validate", "ship", "validate" }, nodes.Select(n => ((ActivityNode)n).ActivityName));
		// The repeated "validate" still gets its own reference.
		Assert.Equal(new[] { "act1", "act2", "act3" }, nodes.Select(n => n.NodeRef));
		// The HashSet keeps the repeated "validate" only once.
		Assert.Equal(new[] { "validate", "ship" }, builder.RegisteredActivities);
	}

	[Fact]
	public void ChoicesCarryConditionsAndContinueTheRefCounter()
	{
		WorkflowGraphBuilder builder = new WorkflowGraphBuilder();
		builder.Activities(ListModule.OfArray(new[] { "validate" }));
		ChoiceCase[] cases = builder.Choices(ListModule.OfArray(new[] { Tuple.Create("paid", "ship"), Tuple.Create("unpaid", "validate") })).ToArray();
		Assert.Equal(new[] { "paid", "unpaid" }, cases.Select(c => c.Condition));
		Assert.Equal(new[] { "ship", "validate" }, cases.Select(c => ((ActivityNode)c.Node).ActivityName));
		// Numbering continues from the earlier Activities call, which took "act1".
		Assert.Equal(new[] { "act2", "act3" }, cases.Select(c => c.Node.NodeRef));
		Assert.Equal(new[] { "validate", "ship" }, builder.RegisteredActivities);
	}
}
