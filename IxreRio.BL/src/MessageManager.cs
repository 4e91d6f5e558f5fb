/*
 * Business-layer front for user messages. Each method passes its arguments straight to the
 * matching MessageDA call and returns its result unchanged, covering reading one message
 * (optionally marking it read), listing by direction, loading inbox and sent lists together,
 * sending, deleting and counting unread messages.
 */
using System;
using System.Net.Mail;

using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
	public class MessageManager
	{

		#region Methods

		public static DalritroMessage GetSingle(int messageID, bool markAsRead = false)
		{
			return MessageDA.GetSingle(messageID, markAsRead);
		}

		public static MessageList GetList(string userName, MessageDirection direction)
		{
			return MessageDA.GetList(userName, direction);
		}

		public static void GetAll(string userName, out MessageList inboxList, out MessageList sentList)
		{
			MessageDA.GetAll(userName, out inboxList, out sentList);
		}

		public static Int32 Send(DalritroMessage message)
		{
			return MessageDA.Send(message);
		}

		public static Int32 Delete(Int32 messageID)
		{
			return MessageDA.Delete(messageID);
		}

		public static Int32 CheckUnread(string userName)
		{
			return MessageDA.CheckUnread(userName);
		} 

		#endregion
	}
}
