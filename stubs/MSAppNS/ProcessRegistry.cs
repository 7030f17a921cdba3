// Plain stand-in for the maker's process registry, which tracks the suite's running processes:
// here it only keeps this process's identification while it is open.
using MSAppNS.Utils.Products;
using System;
using System.Diagnostics;

namespace MSAppNS.Utils.Products
{
    public enum ProductType
    {
        OfficeSuite
    }
}

namespace MSAppNS.InstanceRunner
{
    public class ProcessIdentification
    {
        public ProcessIdentification(ProductType product, int processId)
        {
            Product = product;
            ProcessId = processId;
        }

        public ProductType Product { get; }

        public int ProcessId { get; }
    }

    public static class ProcessIdentificationFactory
    {
        public static ProcessIdentification CreateProcessIdentification(ProductType product)
        {
            using (var process = Process.GetCurrentProcess())
            {
                return new ProcessIdentification(product, process.Id);
            }
        }
    }

    public sealed class ProcessRegistry : IDisposable
    {
        public ProcessRegistry(ProcessIdentification identification)
        {
            Identification = identification;
        }

        public ProcessIdentification Identification { get; private set; }

        public void Dispose()
        {
            Identification = null;
        }
    }

    public static class ProcessRegistryFactory
    {
        public static ProcessRegistry CreateProcessRegistry(ProcessIdentification identification)
        {
            return new ProcessRegistry(identification);
        }
    }
}
