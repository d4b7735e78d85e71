namespace Cognex.GalnoRia.DataMan.DataObjects
{
    using System;

    /// <summary>Message of a failed or finished background task.</summary>
    public class TaskMessageArgs : EventArgs
    {
        private string mMessage;
        private bool mIsLocalized;

        public TaskMessageArgs(string message)
            : this(message, false)
        {
        }

        /// <summary>isLocalized tells that message is already in the user's language.</summary>
        public TaskMessageArgs(string message, bool isLocalized)
        {
            mMessage = message;
            mIsLocalized = isLocalized;
        }

        public string Message
        {
            get { return mMessage; }
        }

        public bool IsLocalized
        {
            get { return mIsLocalized; }
        }
    }

    /// <summary>Handler of the workers' Failed events.</summary>
    public delegate void TaskMessageHandler(object sender, TaskMessageArgs e);

    /// <summary>Progress of a task: a value between Minimum and Maximum and a status message.</summary>
    public class TaskProgressArgs : EventArgs
    {
        private int mMinimum;
        private int mMaximum;
        private int mValue;
        private string mMessage;
        private bool mUpdateMessage = true;

        public TaskProgressArgs(int minimum, int maximum, int value, string message)
        {
            mMinimum = minimum;
            mMaximum = maximum;
            mValue = value;
            mMessage = message;
        }

        /// <summary>Progress without a message (UpdateMessage is false).</summary>
        public TaskProgressArgs(int minimum, int maximum, int value)
            : this(minimum, maximum, value, null)
        {
            mUpdateMessage = false;
        }

        /// <summary>A new progress at 0 of 0 with no message.</summary>
        public static TaskProgressArgs EmptyProgress
        {
            get { return new TaskProgressArgs(0, 0, 0, ""); }
        }

        public int Minimum
        {
            get { return mMinimum; }
        }

        public int Maximum
        {
            get { return mMaximum; }
        }

        public int Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        public string Message
        {
            get { return mMessage; }
        }

        /// <summary>Whether the receiver is to show Message (false keeps the message shown before).</summary>
        public bool UpdateMessage
        {
            get { return mUpdateMessage; }
            set { mUpdateMessage = value; }
        }
    }

    /// <summary>Handler of ProgressChanged events.</summary>
    public delegate void ProgressReportHandler(object sender, TaskProgressArgs e);
}
