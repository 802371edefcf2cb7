// Stands in for the Excel-DNA runtime's RTD server base class and topic. A topic keeps the value
// last given to UpdateValue, which tells the host (XlCall.RtdUpdated) to refresh the cell.
using System.Collections.Generic;
using ExcelDna.Integration;

namespace ExcelDna.Integration.Rtd
{
    public abstract class ExcelRtdServer
    {
        private readonly Dictionary<string, Topic> topics = new Dictionary<string, Topic>();

        protected virtual bool ServerStart()
        {
            return true;
        }

        protected virtual void ServerTerminate()
        {
        }

        protected virtual object ConnectData(Topic topic, IList<string> topicInfo, ref bool newValues)
        {
            return null;
        }

        protected virtual void DisconnectData(Topic topic)
        {
        }

        internal void Start()
        {
            ServerStart();
        }

        /// <summary>
        /// Connects the topic list the first time it is asked for. ConnectData's result is the
        /// topic's first value, unless UpdateValue has already given it one.
        /// </summary>
        internal object GetValue(string[] topicInfo)
        {
            string key = string.Join("\u0001", topicInfo);
            Topic topic;
            if (!topics.TryGetValue(key, out topic))
            {
                topic = new Topic(topics.Count + 1);
                topics[key] = topic;
                bool newValues = false;
                object value = ConnectData(topic, topicInfo, ref newValues);
                topic.SetFirstValue(value);
            }
            return topic.Value;
        }
    }

    public class Topic
    {
        private readonly object sync = new object();
        private object value;
        private bool updated;

        internal Topic(int topicId)
        {
            TopicId = topicId;
        }

        public int TopicId { get; }

        public object Value
        {
            get
            {
                lock (sync)
                {
                    return value;
                }
            }
        }

        public void UpdateValue(object value)
        {
            lock (sync)
            {
                this.value = value;
                updated = true;
            }
            XlCall.UpdateNotify();
        }

        internal void SetFirstValue(object value)
        {
            lock (sync)
            {
                if (!updated)
                {
                    this.value = value;
                }
            }
        }
    }
}
