/*
 * Tests the services reached through the shared static resolver: default bindings declared by
 * attribute, priority among rival bindings, lifetimes, and the unit-of-work, clock, tenant,
 * principal, device-id and product-information services, plus the dictionary helpers. Most tests
 * read and write DependencyResolver.Current, so the class joins the non-parallel Resolver
 * collection. Tests that change shared configuration or clock state put it back in finally blocks.
 * Per-thread behaviour is checked by resolving on a second thread through
 * ResolverCollection.OnAnotherThread and comparing the instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using XAct.Commands;
using XAct.Domain.Repositories;
using XAct.Domain.Repositories.Configuration;
using XAct.Environment;
using XAct.Environment.Implementations;
using XAct.Services;
using XAct.State;
using Xunit;

namespace XAct.Tests
{
    public interface IGreeter { string Greet(); }

    public class Greeter : IGreeter
    {
        public string Greet() { return "hello"; }
    }

    /// <summary>
    /// Two bindings for the same interface that differ only in priority;
    /// TheHighestPriorityBindingWins hands both types to a private resolver and expects the High
    /// one.
    /// </summary>
    [DefaultBindingImplementation(typeof(IGreeter), BindingLifetimeType.TransientScope, Priority.Low)]
    public class LowGreeter : Greeter { }

    [DefaultBindingImplementation(typeof(IGreeter), BindingLifetimeType.TransientScope, Priority.High)]
    public class HighGreeter : Greeter { }

    /// <summary>
    /// Empty unit of work that Job14's factory delegate returns, so the test can check the
    /// factory's product by type.
    /// </summary>
    public class UnitOfWork : IUnitOfWork { }

    /// <summary>
    /// Context object with a writable User property; the principal service is expected to copy the
    /// principal onto it.
    /// </summary>
    public class HttpContextWithUser
    {
        public IPrincipal User { get; set; }
    }

    /// <summary>
    /// Environment service reporting a non-null HttpContext, so the hand-built principal service
    /// below also sets that context's User.
    /// </summary>
    public class WebEnvironmentService : IEnvironmentService
    {
        public object HttpContext { get; set; }
        public string DomainName { get { return "web"; } }
        public string MachineName { get { return "host"; } }
    }

    [Collection("Resolver")]
    public class ServiceTests
    {
        /// <summary>
        /// Every read goes to DependencyResolver.Current, so each test sees whatever the shared
        /// resolver holds, including registrations made by earlier tests.
        /// </summary>
        private static IDependencyResolver Resolver
        {
            get { return DependencyResolver.Current; }
        }

        // Job 13
        [Fact]
        public void Job13_EveryDefaultBindingIsResolvedAndCallersBindTheirOwn()
        {
            // Gathers every DefaultBindingImplementation attribute on the types in the resolver's
            // own assembly, so the greeter fixtures declared in this test assembly are not part of
            // the loop.
            var bindings = typeof(DependencyResolver).Assembly.GetTypes()
                .SelectMany(t => t.GetCustomAttributes(typeof(DefaultBindingImplementationAttribute), false))
                .Cast<DefaultBindingImplementationAttribute>().ToList();
            // Guards against a vacuous pass, since an empty list would let the loop check nothing.
            Assert.NotEmpty(bindings);
            foreach (var binding in bindings)
            {
                // Passing true asks for a required instance, and each resolved object must
                // implement the interface its attribute names.
                Assert.IsAssignableFrom(binding.InterfaceType, Resolver.GetInstance(binding.InterfaceType, true));
            }

            // Before registration the non-throwing lookup and ActivateEx both give null, while the
            // required lookup throws.
            Assert.False(Resolver.IsServiceRegistered(typeof(IGreeter)));
            Assert.Null(Resolver.GetInstance<IGreeter>(false));
            Assert.Null(typeof(IGreeter).ActivateEx<IGreeter>());
            Assert.ThrowsAny<Exception>(() => Resolver.GetInstance(typeof(IGreeter), true));

            // After this registration, IsServiceRegistered, GetInstance and ActivateEx all reach
            // Greeter.
            Resolver.RegisterServiceBindingInIoC<IGreeter, Greeter>();

            Assert.True(Resolver.IsServiceRegistered(typeof(IGreeter)));
            Assert.Equal("hello", Resolver.GetInstance<IGreeter>(true).Greet());
            Assert.IsType<Greeter>(typeof(IGreeter).ActivateEx<IGreeter>());
        }

        [Fact]
        public void TheHighestPriorityBindingWins()
        {
            // A private resolver built over only these two types, leaving the shared resolver
            // untouched.
            var resolver = new DependencyResolver(new[] {typeof(HighGreeter), typeof(LowGreeter)});

            Assert.IsType<HighGreeter>(resolver.GetInstance<IGreeter>(true));
        }

        [Fact]
        public void LifetimesAreKept()
        {
            //SingletonScope: one instance, though bound under two interfaces:
            Assert.Same(Resolver.GetInstance<IEnvironmentServiceConfiguration>(true),
                        Resolver.GetInstance<IPCLEnvironmentServiceConfiguration>(true));
            //Undefined (the default lifespan, transient): new each time:
            Assert.NotSame(Resolver.GetInstance<IDateTimeService>(true), Resolver.GetInstance<IDateTimeService>(true));
            //SingletonPerWebRequestScope: one per thread:
            var dispatcher = Resolver.GetInstance<ICommandMessageDispatcher>(true);
            // Within one thread, repeated lookups of the per-web-request dispatcher return the
            // same instance.
            Assert.Same(dispatcher, Resolver.GetInstance<ICommandMessageDispatcher>(true));
            // OnAnotherThread joins the thread before returning, so the result is ready to compare
            // with this thread's instance.
            var otherThreads = ResolverCollection.OnAnotherThread(() => Resolver.GetInstance<ICommandMessageDispatcher>(true));
            Assert.NotSame(dispatcher, otherThreads);
        }

        // Job 14
        [Fact]
        public void Job14_TheUnitOfWorkIsMadeByTheFactoryAndKeptForTheContext()
        {
            // The factory is set on the shared configuration first; clearing Current next makes
            // the following GetCurrent call this factory.
            Resolver.GetInstance<IUnitOfWorkServiceConfiguration>(true).FactoryDelegate = () => new UnitOfWork();
            var service = Resolver.GetInstance<IUnitOfWorkService>(true);
            service.SetCurrent(null);

            // GetCurrent fills an empty Current from the factory, and a freshly resolved service
            // sees the same instance, so the value is not held by one service object.
            IUnitOfWork first = service.GetCurrent();
            Assert.IsType<UnitOfWork>(first);
            Assert.Same(first, Resolver.GetInstance<IUnitOfWorkService>(true).Current);

            var replacement = new UnitOfWork();
            // Assigning Current replaces what GetCurrent returns from then on.
            service.Current = replacement;
            Assert.Same(replacement, service.GetCurrent());

            // Inside a thread scope GetCurrent returns the scope's ThreadUnitOfWork rather than
            // the replacement, and another thread gets a different unit of work.
            using (new ServiceLocatorThreadScope())
            {
                IUnitOfWork scoped = service.GetCurrent();
                Assert.Same(ServiceLocatorThreadScope.ThreadUnitOfWork, scoped);
                Assert.NotSame(replacement, scoped);
                Assert.NotSame(scoped, ResolverCollection.OnAnotherThread(() => Resolver.GetInstance<IUnitOfWorkService>(true).GetCurrent()));
            }
            // Disposing the scope brings back the unit of work that was current before it.
            Assert.Same(replacement, service.GetCurrent());
        }

        // Job 15
        [Fact]
        public void Job15_TheClockIsOffsetAndReset()
        {
            var dateTimeService = Resolver.GetInstance<IDateTimeService>(true);
            try
            {
                var then = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // A UTC date makes NowUTC run on from that moment; a second resolution sees it
                // too, though IDateTimeService is transient, so the offset outlives each instance.
                dateTimeService.SetUTCOffset(then);
                // The one-minute range leaves room for the time the test takes to run.
                Assert.InRange(Resolver.GetInstance<IDateTimeService>(true).NowUTC, then, then.AddMinutes(1));

                // A TimeSpan offset moves the clock back, so one day gives roughly the current
                // time minus a day.
                dateTimeService.SetUTCOffset(TimeSpan.FromDays(1));
                Assert.InRange(dateTimeService.NowUTC, DateTime.UtcNow.AddDays(-1).AddMinutes(-1), DateTime.UtcNow.AddDays(-1));

                // Assert.Throws does not accept subclasses, so a Local-kind date must fail with
                // exactly System.Exception.
                Assert.Throws<Exception>(() => dateTimeService.SetUTCOffset(new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Local)));
            }
            finally
            {
                // Reset runs even when an assertion fails, because the offset outlives the
                // instance and would skew later clock reads.
                dateTimeService.ResetUTCOffset();
            }
            Assert.InRange(dateTimeService.NowUTC, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
        }

        // Job 16
        [Fact]
        public void Job16_TheApplicationTennantIsGiven()
        {
            // With nothing configured, the tenant id is Guid.Empty.
            Assert.Equal(Guid.Empty, Resolver.GetInstance<IApplicationTennantService>(true).Get());
        }

        // Job 17
        [Fact]
        public void Job17_ThePrincipalIsKeptForTheContext()
        {
            // Set through IPrincipalService and read through IDefaultPrincipalService; the
            // identity name comes back as CurrentIdentityIdentifier.
            Resolver.GetInstance<IPrincipalService>(true).Principal = new GenericPrincipal(new GenericIdentity("alice"), null);

            Assert.Equal("alice", Resolver.GetInstance<IDefaultPrincipalService>(true).CurrentIdentityIdentifier);
            // A second thread sees no principal, so the value is held per thread rather than
            // globally.
            Assert.Null(ResolverCollection.OnAnotherThread(() => Resolver.GetInstance<IPrincipalService>(true).CurrentIdentityIdentifier));
        }

        [Fact]
        public void WhereThereIsAnHttpContextItsUserIsSetToo()
        {
            var httpContext = new HttpContextWithUser();
            var principal = new GenericPrincipal(new GenericIdentity("bob"), null);
            // Built by hand so a WebEnvironmentService with a non-null HttpContext can be passed
            // in.
            var service = new DefaultPrincipalService(new ContextStateService(), new WebEnvironmentService {HttpContext = httpContext});

            service.Principal = principal;

            // The Principal setter also writes the principal to the context object's User.
            Assert.Same(principal, httpContext.User);
            Assert.Equal("bob", service.CurrentIdentityIdentifier);
        }

        // Job 18
        [Fact]
        public void Job18_TheDeviceIdHashesSaltDomainAndMachine()
        {
            var configuration = Resolver.GetInstance<IEnvironmentServiceConfiguration>(true);
            try
            {
                // Fixed names and a cleared cache make the id depend only on the inputs given
                // here.
                configuration.DomainName = "Domain";
                configuration.MachineName = "Machine";
                DeviceInformationService.CachedDeviceUniqueId = null;

                string id = Resolver.GetInstance<IDeviceInformationService>(true).GetUniqueDeviceID("Salt");

                // Expected id is the uppercase hex SHA-1 of the UTF-8 bytes of the lowercased
                // salt, a colon, then domain, backslash and machine; the salt "Salt" becomes
                // "salt".
                Assert.Equal(Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes("salt:Domain\\Machine"))), id);
                // A second request with the same salt gives the same id.
                Assert.Equal(id, Resolver.GetInstance<IDeviceInformationService>(true).GetUniqueDeviceID("Salt"));
            }
            finally
            {
                // Nulls make the service fall back to the real environment, so afterwards
                // MachineName matches System.Environment and HttpContext is null.
                configuration.DomainName = null;
                configuration.MachineName = null;
                DeviceInformationService.CachedDeviceUniqueId = null;
            }
            var environment = Resolver.GetInstance<IEnvironmentService>(true);
            Assert.Equal(System.Environment.MachineName, environment.MachineName);
            Assert.Null(environment.HttpContext);
        }

        // Job 19
        [Fact]
        public void Job19_ProductInformationFallsThroughResellerOwnerAndDeveloper()
        {
            var configuration = Resolver.GetInstance<IProductInformationServiceConfiguration>(true);
            try
            {
                // Three layers: developer fully filled, owner with only a company name, reseller
                // empty. Default lookups take the first non-null value in the order reseller,
                // owner, developer.
                configuration.DeveloperInformation = new ProductInformation {CompanyName = "Dev Co", ProductName = "Tool", ResourceFilter = "Dev"};
                configuration.OwnerInformation = new ProductInformation {CompanyName = "Owner Co"};
                configuration.ResellerInformation = new ProductInformation();

                var service = Resolver.GetInstance<IProductInformationService>(true);

                // The empty reseller is skipped and the owner's company is returned, while asking
                // for Developer reads the developer layer.
                Assert.Equal("Owner Co", service.CompanyName());
                Assert.Equal("Dev Co", service.CompanyName(ProductInformationType.Developer));
                Assert.Equal("Dev", service.ResourceFilter(ProductInformationType.Developer));
                // Neither reseller nor owner has a product name, so it falls through to the
                // developer's value.
                Assert.Equal("Tool", service.ProductName());
                Assert.Equal("Tool", service.ProductDisplayTitleResourceKey(ProductInformationType.Owner));
                // No layer sets this key, so the result is null.
                Assert.Null(service.ProductAPIUpdatesAvailableEndpointResourceKey());
                Assert.Same(configuration.OwnerInformation, service.GetProductInformation(ProductInformationType.Owner));
            }
            finally
            {
                // Clearing all three layers keeps other tests from seeing them on the shared
                // configuration.
                configuration.DeveloperInformation = configuration.OwnerInformation = configuration.ResellerInformation = null;
            }
        }

        // Job 20
        [Fact]
        public void Job20_DictionaryHelpers()
        {
            IDictionary loose = new ListDictionary {{"beta", 2}, {"Alpha", 1}};
            // true means keys are matched ignoring case, so ALPHA finds the key Alpha.
            Assert.Equal(1, loose.GetValue("ALPHA", true));
            // The trailing keys are tried in order after the first, so alpha matches and beta is
            // never read.
            Assert.Equal(1, loose.GetValue("alpha", true, "beta"));
            // gamma is missing, so the fallback key is tried; BETA matches case-insensitively.
            Assert.Equal(2, loose.GetValue("gamma", true, "BETA"));
            Assert.Equal(2, loose.GetValue("gamma", false, "beta"));
            // Case-sensitive lookup: alpha does not match Alpha and there is no fallback key, so
            // the result is null.
            Assert.Null(loose.GetValue("alpha", false));

            var source = new Dictionary<string, int> {{"a", 1}, {"b", 2}};
            var target = new Dictionary<string, int> {{"z", 26}};
            // Clone leaves target holding exactly the pairs in source, and its own z entry is
            // gone.
            source.Clone(target);
            Assert.Equal(source, target);
            // With no arguments, pairs are separated by ';' and key from value by ':'; the
            // overload takes both separators.
            Assert.Equal("a:1;b:2", ((IDictionary) source).JoinSafely());
            Assert.Equal("a=1&b=2", ((IDictionary) source).JoinSafely("&", "="));

            int value;
            // The keys are tried in order: x misses and b gives 2, and false comes back when none
            // match.
            Assert.True(source.TryGetValue(out value, "x", "b"));
            Assert.Equal(2, value);
            Assert.False(source.TryGetValue(out value, "x", "y"));

            // TraceCapture listens only for the block; each pair is written at Verbose level with
            // the value in single quotes.
            using (var trace = new TraceCapture())
            {
                ((IDictionary) source).Trace();
                Assert.Contains("Verbose: a='1'", trace.Text);
                Assert.Contains("Verbose: b='2'", trace.Text);
            }
        }
    }
}
