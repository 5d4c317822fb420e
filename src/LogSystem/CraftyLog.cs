/*
 * Log targets pass message containers to the Unity console, and a stream mirrors every write into
 * both a file and an in-memory buffer. LogTargetConsole formats a container, appends its stack if
 * there is one, picks the Unity log call by category and then releases the container. The async
 * target takes the stack on the calling thread and runs that same FlushMessage later as queued
 * work. Each target releases the container it receives, so callers must not touch a container
 * after handing it over.
 */
using UnityEngine;
using System.IO;
using Object = System.Object;
using SolleTo.Utils;
using System;

namespace LogSystem
{
    /// <summary>
    /// Each write goes to the memory buffer first and then to the file, so Length, Position and
    /// ToArray all report the in-memory copy.
    /// </summary>
    public class FileMemoryStream : Stream
    {
        /// <summary>
        /// These fields hold the arguments of the current Write until SafeWrite reads them, so
        /// Write calls must not overlap.
        /// </summary>
        byte[] cachedBuffer_;
        Action cachedWrite_;
        int cachedCount_;
        int cachedOffset_;
        public FileMemoryStream(string path, FileMode mode)
        {
            cachedWrite_ = SafeWrite;
            FileStream = new FileStream(path, mode);
            MemoryStream = new MemoryStream();
        }

        public override bool CanRead
        {
            get { return false; }
        }

        public override bool CanSeek
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public FileStream FileStream { get; private set; }

        public override long Length
        {
            get { return MemoryStream.Length; }
        }

        public MemoryStream MemoryStream { get; private set; }

        public override long Position
        {
            get { return MemoryStream.Position; }
            // Moves both streams together so the next write lands at the same offset in the file
            // and in memory.
            set
            {
                FileStream.Position = value;
                MemoryStream.Position = value;
            }
        }

        public override void Flush()
        {
            FileStream.Flush();
            MemoryStream.Flush();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return MemoryStream.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            FileStream.Seek(offset, origin);
            return MemoryStream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            throw new NotImplementedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FileStream.Dispose();
            }
            base.Dispose(disposing);
        }

        public byte[] ToArray()
        {
            return MemoryStream.ToArray();
        }

        /// <summary>
        /// The delegate is built once in the constructor and passed to IOUtils.TryOperation, so a
        /// call creates no new closure.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {
            cachedBuffer_ = buffer;
            cachedOffset_ = offset;
            cachedCount_ = count;
            IOUtils.TryOperation(cachedWrite_);
        }

        void SafeWrite()
        {
            MemoryStream.Write(cachedBuffer_, cachedOffset_, cachedCount_);
            FileStream.Write(cachedBuffer_, cachedOffset_, cachedCount_);
        }
    }

    public class LogTargetAsyncConsole : LogTargetConsole
    {
        bool shortenStack_;
        bool collectStack_;
        RefAction<Message> cachedProcess_;
        public LogTargetAsyncConsole()
        {
            cachedProcess_ = HandleProcess;

            // Stacks are collected only in editor or develop builds, and then only if the category
            // settings enable them; otherwise both flags stay false.
            if (CompileConstants.EDITOR || CompileConstants.DEVELOP)
            {
                collectStack_ = LogCategorySettings.enableStack;
                shortenStack_ = LogCategorySettings.enableStackShorten;
            }
            unityNative = true;
        }

        void HandleProcess(ref Message obj)
        {
            FlushMessage(obj.container);
        }

        public override void AddMessage(MessageContainer container)
        {
            // The stack is taken here on the caller's thread, not inside the queued work, and
            // category 7 always gets one even when collection is off.
            if (collectStack_ || container.category == 7)
            {
                container.stack = StackTraceUtils.GetStack(5, shortenStack_);
            }
            Message message = new Message { container = container };
            IAsyncWork work = message.CreateRef(cachedProcess_);
            work.WorkType = WorkType.LOG;
            AsyncWorkManager.AddWork("LogTargetAsyncUnityConsole", work);
        }

        public override void Dispose()
        {

        }
    }

    public class LogTargetConsole : LogTarget
    {
        public LogTargetConsole()
        {
            unityNative = true;
        }

        /// <summary>
        /// Example: a category 6 container with a non-empty stack is logged once as its text
        /// followed by the stack through Debug.LogWarning and then released; a null or empty stack
        /// adds nothing.
        /// </summary>
        public static void FlushMessage(MessageContainer container)
        {
            string result = string.IsNullOrEmpty(container.stack) ? container.ToString() : container.ToString() + container.stack;
            switch (container.category)
            {
                case 6: Debug.LogWarning(result); break;
                case 7: Debug.LogError(result); break;
                default: Debug.Log(result); break;
            }
            container.Release();
        }

        public override void AddMessage(MessageContainer container)
        {
            FlushMessage(container);
        }

        public override void Dispose()
        {

        }
    }

    public class LogTargetErrorOnlyConsole : LogTarget
    {
        public LogTargetErrorOnlyConsole()
        {
        }

        public override void AddMessage(MessageContainer container)
        {
            if (container.category == 7)
            {
                Debug.LogError(container);
            }
            container.Release();
        }

        public override void Dispose()
        {
        }
    }
}
