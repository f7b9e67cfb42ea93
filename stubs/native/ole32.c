/* Stand-in for ole32.dll's CoRegisterMessageFilter (Windows COM), which the installer's toolbox setup calls
   (EvdaDex.exe.config maps ole32.dll here). It keeps the registered message filter, holding a reference to it,
   hands the previous one back to the caller, and returns S_OK. */
typedef struct IUnknownVtbl
{
    long (*QueryInterface)(void *self, const void *iid, void **object);
    unsigned long (*AddRef)(void *self);
    unsigned long (*Release)(void *self);
} IUnknownVtbl;

typedef struct IUnknown { const IUnknownVtbl *lpVtbl; } IUnknown;

static IUnknown *current_filter;

long CoRegisterMessageFilter(IUnknown *new_filter, IUnknown **old_filter)
{
    if (new_filter)
        new_filter->lpVtbl->AddRef(new_filter);
    if (old_filter)
        *old_filter = current_filter;
    else if (current_filter)
        current_filter->lpVtbl->Release(current_filter);
    current_filter = new_filter;
    return 0;
}
