namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System;
    using System.Collections.Generic;

    /// <summary>Status of the device gathered while connected: the statistics of buffered images.</summary>
    public class StatusContainer
    {
        private StatusStatistics mStatistics = new StatusStatistics();

        public StatusStatistics Statistics
        {
            get { return mStatistics; }
        }
    }

    /// <summary>The image slots the device buffered for the results received.</summary>
    public class StatusStatistics
    {
        private List<ImageSlot> mImageSlots = new List<ImageSlot>();

        /// <summary>Number of buffered image slots recorded.</summary>
        public int ImageSlotCount
        {
            get { return mImageSlots.Count; }
        }

        /// <summary>Records the image slot of a result that carried imageCount images; stats are the result's read counts.</summary>
        public void Add(ImageSlot slot, int imageCount, ReadStats stats)
        {
            if (imageCount > 0)
                mImageSlots.Add(slot);
        }

        public ImageSlot[] ToArray()
        {
            return mImageSlots.ToArray();
        }
    }
}
