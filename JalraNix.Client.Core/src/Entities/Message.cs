/*
 * Plain messenger message that carries only its sender.
 */
using Cirrious.MvvmCross.Plugins.Messenger;

namespace JalraNix.Client.Core.Entities
{
	public class Message : MvxMessage
	{
		public Message (object sender) 
			:base(sender)
		{
		}
	}
}
