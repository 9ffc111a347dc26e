/*
 * Defines protobuf-net contracts for chat and news. A ChatRoom carries its id, its message list, a
 * user count and a ChatRoomType. A ChatMessage carries its own Guid, the sender's id and display
 * name, a send time, the owning room's id, an integer language and the text. A NewsFeedItem
 * carries a post Guid, post and expiry times, titles and content keyed by string, and an image
 * URL. A message links back to its room only through chatRoomId, a string matched against
 * ChatRoom.id.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace TorlaNex.RocketBoy.Contracts
{
    [Serializable]
    [ProtoContract]
    public class ChatRoom
    {
        [ProtoMember(1)]
        public string id
        {
            get;
            set;
        }
        [ProtoMember(2)]
        public List<ChatMessage> messages
        {
            get;
            set;
        }
        [ProtoMember(3)]
        public int userCount
        {
            get;
            set;
        }
        [ProtoMember(4)]
        public ChatRoomType type
        {
            get;
            set;
        }

        /// <summary>
        /// Static and writable with no ProtoMember attribute, so one value is shared by every room,
        /// is never serialized, and can be reassigned by any code.
        /// </summary>
        public static string globalChatRoom = "00000000-0000-0000-0000-000000000001";

        /// <summary>
        /// messages starts empty so a new room can take messages at once.
        /// </summary>
        public ChatRoom()
        {
            messages = new List<ChatMessage>();
        }
    }

    [Serializable]
    [ProtoContract]
    public class ChatMessage
    {
        [ProtoMember(1)]
        public Guid messageId
        {
            get;
            set;
        }
        [ProtoMember(2)]
        public string senderId
        {
            get;
            set;
        }
        [ProtoMember(3)]
        public DateTime sendTime
        {
            get;
            set;
        }
        [ProtoMember(4)]
        public string chatRoomId
        {
            get;
            set;
        }
        [ProtoMember(5)]
        public string senderDisplayName
        {
            get;
            set;
        }
        [ProtoMember(6)]
        public int language
        {
            get;
            set;
        }
        [ProtoMember(7)]
        public string message
        {
            get;
            set;
        }
    }

    [Serializable]
    [ProtoContract]
    public class NewsFeedItem
    {
        [ProtoMember(1)]
        public Guid postId
        {
            get;
            set;
        }
        [ProtoMember(2)]
        public DateTime postTime
        {
            get;
            set;
        }
        [ProtoMember(3)]
        public DateTime expireTime
        {
            get;
            set;
        }
        [ProtoMember(4)]
        public Dictionary<string, string> localizedTitles
        {
            get;
            set;
        }
        [ProtoMember(5)]
        public Dictionary<string, string> localizedContent
        {
            get;
            set;
        }
        [ProtoMember(6)]
        public string imageUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Both localized dictionaries match keys with the Comparers.String comparer rather than
        /// default string equality.
        /// </summary>
        public NewsFeedItem()
        {
            localizedTitles = new Dictionary<string, string>(Comparers.String);
            localizedContent = new Dictionary<string, string>(Comparers.String);
        }
    }
}
