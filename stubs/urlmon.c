/* Stand-in for Windows' urlmon.dll: CoInternetSetFeatureEnabled accepts every feature (S_OK);
   there is no browser control here for the features to act on. */
int CoInternetSetFeatureEnabled(int feature, unsigned int flags, int enable) { return 0; }
