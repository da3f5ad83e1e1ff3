// Stand-in for BraviLor.Api.DI.IHostedService: a service the container starts once its scope is up.
namespace BraviLor.Api.DI;

public interface IHostedService
{
    void OnScopeStart();
}
