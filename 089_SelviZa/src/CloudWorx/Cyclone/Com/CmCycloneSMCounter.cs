/*
 * Keeps a process-shared integer counter in a named 8-byte shared-memory block through one static
 * CmSharedMemory. A writer calls InitCounter to create and seed the block, then calls
 * IncreaseCounter repeatedly. Other processes call GetCounterValue or IsCycloneAlive, which open
 * the existing block read-only, read the first int and release the block again. Only the first of
 * the two ints is read or written here.
 */
using System;
using System.Security;
using System.Threading;
using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public class CmCycloneSMCounter
    {
        private static readonly CmSharedMemory _SMObject = new CmSharedMemory();

        // Name of the shared memory object, it must be unique among Process in that system
        const string CycloneMappedObject = "CycloneShareMemMain";

        public static unsafe bool InitCounter()
        {
            _SMObject.CreateSharedMem(sizeof(Int32) * 2, CycloneMappedObject);
            if (_SMObject.SharedMemory == IntPtr.Zero)
                return false;

            int* sharedMem = (int*)(void*)_SMObject.SharedMemory;

            // A non-zero seed keeps a live value apart from the 0 that GetCounterValue returns
            // when the block cannot be opened.
            sharedMem[0] = 1024;        //start from a non-zero number

            return true;
        }

        public static int StopCounter()
        {
            _SMObject.FreeSharedMem();
            return 1;
        }

        public static unsafe bool IncreaseCounter()
        {
            // This fails until InitCounter has mapped the block, because IncreaseCounter never
            // opens the block itself.
            if (_SMObject.SharedMemory == IntPtr.Zero)
                return false;

            int* sharedMem = (int*)(void*)_SMObject.SharedMemory;
            sharedMem[0]++;

            return true;
        }

        public static unsafe int GetCounterValue()
        {
            _SMObject.GetSharedMem(sizeof(Int32) * 2, CycloneMappedObject);
            if (_SMObject.SharedMemory == IntPtr.Zero)
                return 0;

            int* sharedMem = (int*)(void*)_SMObject.SharedMemory;
            int Counter = sharedMem[0];

            _SMObject.FreeSharedMem();

            return Counter;
        }

        static public unsafe bool IsCycloneAlive(int millisec)
        {
            _SMObject.GetSharedMem(sizeof(Int32) * 2, CycloneMappedObject);
            if (_SMObject.SharedMemory == IntPtr.Zero)
                return false;

            int* sharedMem = (int*)(void*)_SMObject.SharedMemory;
            int Counter1 = sharedMem[0];
            int Counter2 = Counter1;

            // Polls every 100 ms for up to millisec/100 rounds, with at least two rounds. For
            // example, millisec 50 gives 0 rounds, which is raised to 2 (about 200 ms), and 1000
            // gives 10 rounds. It returns true as soon as the counter differs from its first
            // reading.
            int MaxIterations = millisec / 100;
            if (MaxIterations < 2)
                MaxIterations = 2;

            for (int LoopCounter = 0; LoopCounter < MaxIterations; ++LoopCounter)
            {
                Thread.Sleep(100);      //Unit is 100 millisec (0.1 sec)
                Counter2 = sharedMem[0];
                if (Counter1 != Counter2)
                {
                    break;
                }
            }
            _SMObject.FreeSharedMem();
            return (Counter1 != Counter2);
        }

    }
}
