// Plays PlayMaker's part for the command line: each argument is one step on one Fsm, either an action's class name
// with the bool fields to tick, or a Chartboost callback's name with its values, raised as the person watching the ad would.
using System;
using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace Example
{
	/// <summary>
	/// Splits each step on ':'. The first part names an action or callback, and the rest are fields
	/// to tick or callback values, e.g. "CB_CacheInterstitial:LocationPause".
	/// </summary>
	public static class Program
	{
		// The action each Fsm is in, exited as that Fsm enters the next, as PlayMaker leaves a state.
		private static readonly Dictionary<Fsm, FsmStateAction> Active = new Dictionary<Fsm, FsmStateAction>();

		public static int Main(string[] args)
		{
			var fsm = new Fsm();
			foreach (var step in args)
			{
				var parts = step.Split(':');
				var values = parts.Skip(1).ToArray();
				// Counted before the step, so the printed line lists only the events this step
				// sent.
				var sentBefore = fsm.SentEvents.Count;
				// Action names are tried first, so a name that is both an action and a callback
				// only enters the action.
				if (Enter(fsm, parts[0], values) == null && !Raise(parts[0], values))
				{
					Console.Error.WriteLine("No action or Chartboost callback named " + parts[0]);
					// Stops at the first unknown name. Steps already run have printed their lines.
					return 1;
				}
				Console.WriteLine(step + " -> " + string.Join(" ", fsm.SentEvents.Skip(sentBefore).Select(e => e.Name)));
			}
			return 0;
		}

		// Creates the named action, hands it the Fsm, resets it, ticks exactly the given bool fields, gives each
		// FsmEvent field an event named after the field, exits the Fsm's last action and enters this one. Returns null
		// where no action has that name.
		public static FsmStateAction Enter(Fsm fsm, string actionName, params string[] ticked)
		{
			var type = typeof(CB_ShowInterstitial).Assembly.GetType("HutongGames.PlayMaker.Actions." + actionName);
			if (type == null)
			{
				return null;
			}
			var action = (FsmStateAction)Activator.CreateInstance(type);
			action.Fsm = fsm;
			// Reset runs before the ticks, so the loop below decides every bool. LocationDefault,
			// which Reset sets, ends false unless it is named.
			action.Reset();
			foreach (var field in type.GetFields())
			{
				if (field.FieldType == typeof(bool))
				{
					field.SetValue(action, ticked.Contains(field.Name));
				}
				else if (field.FieldType == typeof(FsmEvent))
				{
					field.SetValue(action, new FsmEvent(field.Name));
				}
			}
			if (Active.TryGetValue(fsm, out var previous))
			{
				previous.OnExit();
			}
			Active[fsm] = action;
			action.OnEnter();
			return action;
		}

		// Raises the named Chartboost callback with the given values. Returns false where no callback has that name.
		public static bool Raise(string callbackName, params string[] values)
		{
			var callback = typeof(Chartboost).GetField(callbackName);
			if (callback == null)
			{
				return false;
			}
			// Each value is parsed to its parameter's type, with enums parsed by member name.
			var arguments = callback.FieldType.GetMethod("Invoke").GetParameters()
				.Select((parameter, i) => parameter.ParameterType.IsEnum
					? Enum.Parse(parameter.ParameterType, values[i])
					: Convert.ChangeType(values[i], parameter.ParameterType))
				.ToArray();
			((Delegate)callback.GetValue(null))?.DynamicInvoke(arguments);
			return true;
		}
	}
}
