using Xunit;

// Tests share the process environment (MSI_PRODUCT_LIST), SilentMessageBox.Instance and the
// display, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
