// Stand-in for PlayMaker, the host that runs the actions: the action base class, its Fsm and events, and the attributes the actions carry.
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
	public class FsmEvent
	{
		public FsmEvent(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public class Fsm
	{
		public List<FsmEvent> SentEvents { get; } = new List<FsmEvent>();

		// An event field the designer left unset is null and is no event.
		public void Event(FsmEvent fsmEvent)
		{
			if (fsmEvent != null)
			{
				SentEvents.Add(fsmEvent);
			}
		}
	}

	public abstract class FsmStateAction
	{
		public Fsm Fsm { get; set; }

		public bool Finished { get; private set; }

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnExit()
		{
		}

		public void Finish()
		{
			Finished = true;
		}
	}

	public class ActionCategoryAttribute : Attribute
	{
		/// <summary>
		/// The category is dropped here, while PlayMaker's own attribute keeps it.
		/// </summary>
		public ActionCategoryAttribute(string category)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}
}
