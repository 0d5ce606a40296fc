using System.Collections;

namespace StreamGuard1.model 
{
    // The jobs waiting for a free media player. The UI thread and the job timer's thread both
    // use it, so every access holds the lock.
    public class Queue
    {
        private ArrayList jobItems = new ArrayList();

        public void addList(ArrayList list)
        {
            lock (jobItems)
            {
                jobItems.AddRange(list);
            }
        }

        public void addToTop(JobItem jobItem)
        {
            lock (jobItems)
            {
                jobItems.Insert(0, jobItem);
            }
        }

        public int getCount()
        {
            lock (jobItems)
            {
                return jobItems.Count;
            }
        }

        // removes and returns the first job, or null when the queue is empty
        public JobItem getFirstItem()
        {
            lock (jobItems)
            {
                if (jobItems.Count == 0)
                {
                    return null;
                }
                JobItem jobItem = (JobItem)jobItems[0];
                jobItems.RemoveAt(0);
                return jobItem;
            }
        }
    }
}
