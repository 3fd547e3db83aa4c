/*
 * Graph node types: every node has a settable reference, an activity node adds a fixed name, and a
 * choice case pairs a condition with its target node.
 */
namespace BriveRel
{
	public abstract class ControlFlowNode
	{
		public string NodeRef { get; set; }
	}

	public class ActivityNode : ControlFlowNode
	{
		public ActivityNode(string activityName)
		{
			this.ActivityName = activityName;
		}

		public string ActivityName { get; }
	}

	public class ChoiceCase
	{
		public ChoiceCase(string condition, ControlFlowNode node)
		{
			this.Condition = condition;
			this.Node = node;
		}

		public string Condition { get; }

		public ControlFlowNode Node { get; }
	}
}
