/* Stand-in for Windows COM's ole32.dll, which Linux lacks: the two calls the preview wrapper makes.
   There are no COM apartments here, so entering one always succeeds (S_OK) and leaving does nothing. */
int CoInitializeEx(void *reserved, unsigned int coInit)
{
    return 0;
}

void CoUninitialize(void)
{
}
