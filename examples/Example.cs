/*
 * Turns command-line arguments into activity nodes and choice cases on one shared builder,
 * printing each reference and name, then the registered activity names.
 */
#:project ../src/BriveRel.Sdk.FSharp
using BriveRel;
using BriveRel.Sdk.FSharp;
using Microsoft.FSharp.Collections;
using System;
using System.Linq;

WorkflowGraphBuilder builder = new WorkflowGraphBuilder();
foreach (ControlFlowNode node in builder.Activities(ListModule.OfSeq(args.Where(a => !a.Contains('=')))))
{
	Console.WriteLine($"{node.NodeRef} {((ActivityNode)node).ActivityName}");
}
// Each argument is split at its first '=' only, so "a=b=c" yields the condition "a" and the
// activity "b=c".
foreach (ChoiceCase choice in builder.Choices(ListModule.OfSeq(args.Where(a => a.Contains('=')).Select(a => a.Split('=', 2)).Select(p => Tuple.Create(p[0], p[1])))))
{
	Console.WriteLine($"{choice.Condition}: {choice.Node.NodeRef} {((ActivityNode)choice.Node).ActivityName}");
}
Console.WriteLine("registered: " + string.Join(", ", builder.RegisteredActivities));
