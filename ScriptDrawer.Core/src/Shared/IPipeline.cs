/*
 * Defines the pipeline contract. The untyped overload casts the configuration to TConfiguration
 * and forwards it to the typed overload, so a configuration of the wrong type throws
 * InvalidCastException.
 */
namespace ScriptDrawer.Shared;

public interface IPipeline
{
    Task ExecuteAsync(IPublisher publisher, object configuration, CancellationToken cancellationToken);
}

public interface IPipeline<TConfiguration> : IPipeline
{
    Task ExecuteAsync(IPublisher publisher, TConfiguration configuration, CancellationToken cancellationToken);

    Task IPipeline.ExecuteAsync(IPublisher publisher, object configuration, CancellationToken cancellationToken)
        => ExecuteAsync(publisher, (TConfiguration)configuration, cancellationToken);
}
