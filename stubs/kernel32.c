/* Stand-in for Windows' kernel32.dll (found only through LD_PRELOAD): SetThreadExecutionState
   keeps the state it is given and returns the previous one (ES_CONTINUOUS at first). */
static unsigned int state = 0x80000000u;
unsigned int SetThreadExecutionState(unsigned int s) { unsigned int p = state; state = s; return p; }
