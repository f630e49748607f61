/*
 * A keyed rule for one entity type. It produces a Notification for an identifiable object within a
 * document context.
 */
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Model;
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface INotificationValidityRule
    {
        Type EntityType { get; }

        string Key { get; }

        Notification GetNotification(IDocumentContext context, Identifyable identifyable);
    }
}
