#!/usr/bin/env bash
# Compila e roda os testes contra um banco foco_test novo no MariaDB local.
set -euo pipefail
RAIZ="$(cd "$(dirname "$0")/.." && pwd)"
"$RAIZ/scripts/banco.sh" foco_test --recriar
export ConnectionStrings__FocoConnection_Prod="server=127.0.0.1;port=3306;database=foco_test;user=foco;password=foco;SslMode=Disabled"
dotnet test "$RAIZ/tests/ValriRex.Foco.Backend.Tests"
