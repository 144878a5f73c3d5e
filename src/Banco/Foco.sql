-- Esquema do banco do Foco (MariaDB), com as linhas iniciais. Carregado por scripts/banco.sh.

CREATE TABLE `AspNetRoles` (
    `Id` int NOT NULL AUTO_INCREMENT,
    `Name` varchar(256) NULL,
    `NormalizedName` varchar(256) NULL,
    `ConcurrencyStamp` longtext NULL,
    PRIMARY KEY (`Id`),
    UNIQUE INDEX `RoleNameIndex` (`NormalizedName`)
);

-- Tabela de usuários do Identity; IdPerfil é do Foco e fica nulo até o Foco gravá-lo.
CREATE TABLE `AspNetUsers` (
    `Id` int NOT NULL AUTO_INCREMENT,
    `UserName` varchar(256) NULL,
    `NormalizedUserName` varchar(256) NULL,
    `Email` varchar(256) NULL,
    `NormalizedEmail` varchar(256) NULL,
    `EmailConfirmed` tinyint(1) NOT NULL,
    `PasswordHash` longtext NULL,
    `SecurityStamp` longtext NULL,
    `ConcurrencyStamp` longtext NULL,
    `PhoneNumber` longtext NULL,
    `PhoneNumberConfirmed` tinyint(1) NOT NULL,
    `TwoFactorEnabled` tinyint(1) NOT NULL,
    `LockoutEnd` datetime NULL,
    `LockoutEnabled` tinyint(1) NOT NULL,
    `AccessFailedCount` int NOT NULL,
    `IdPerfil` int NULL,
    PRIMARY KEY (`Id`),
    INDEX `EmailIndex` (`NormalizedEmail`),
    UNIQUE INDEX `UserNameIndex` (`NormalizedUserName`)
);

CREATE TABLE `AspNetRoleClaims` (
    `Id` int NOT NULL AUTO_INCREMENT,
    `RoleId` int NOT NULL,
    `ClaimType` longtext NULL,
    `ClaimValue` longtext NULL,
    PRIMARY KEY (`Id`),
    CONSTRAINT `FK_AspNetRoleClaims_AspNetRoles_RoleId` FOREIGN KEY (`RoleId`) REFERENCES `AspNetRoles` (`Id`) ON DELETE CASCADE
);

CREATE TABLE `AspNetUserClaims` (
    `Id` int NOT NULL AUTO_INCREMENT,
    `UserId` int NOT NULL,
    `ClaimType` longtext NULL,
    `ClaimValue` longtext NULL,
    PRIMARY KEY (`Id`),
    CONSTRAINT `FK_AspNetUserClaims_AspNetUsers_UserId` FOREIGN KEY (`UserId`) REFERENCES `AspNetUsers` (`Id`) ON DELETE CASCADE
);

CREATE TABLE `AspNetUserLogins` (
    `LoginProvider` varchar(255) NOT NULL,
    `ProviderKey` varchar(255) NOT NULL,
    `ProviderDisplayName` longtext NULL,
    `UserId` int NOT NULL,
    PRIMARY KEY (`LoginProvider`, `ProviderKey`),
    CONSTRAINT `FK_AspNetUserLogins_AspNetUsers_UserId` FOREIGN KEY (`UserId`) REFERENCES `AspNetUsers` (`Id`) ON DELETE CASCADE
);

CREATE TABLE `AspNetUserRoles` (
    `UserId` int NOT NULL,
    `RoleId` int NOT NULL,
    PRIMARY KEY (`UserId`, `RoleId`),
    CONSTRAINT `FK_AspNetUserRoles_AspNetRoles_RoleId` FOREIGN KEY (`RoleId`) REFERENCES `AspNetRoles` (`Id`) ON DELETE CASCADE,
    CONSTRAINT `FK_AspNetUserRoles_AspNetUsers_UserId` FOREIGN KEY (`UserId`) REFERENCES `AspNetUsers` (`Id`) ON DELETE CASCADE
);

CREATE TABLE `AspNetUserTokens` (
    `UserId` int NOT NULL,
    `LoginProvider` varchar(255) NOT NULL,
    `Name` varchar(255) NOT NULL,
    `Value` longtext NULL,
    PRIMARY KEY (`UserId`, `LoginProvider`, `Name`),
    CONSTRAINT `FK_AspNetUserTokens_AspNetUsers_UserId` FOREIGN KEY (`UserId`) REFERENCES `AspNetUsers` (`Id`) ON DELETE CASCADE
);

-- Consultas (somente leitura pela API)
CREATE TABLE `Pais` (`IdPais` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Nome` varchar(100) NOT NULL);
CREATE TABLE `Estado` (`IdEstado` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdPais` int NOT NULL, `Nome` varchar(100) NOT NULL, `Sigla` varchar(2) NOT NULL);
CREATE TABLE `Cidade` (`IdCidade` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdEstado` int NOT NULL, `Nome` varchar(100) NOT NULL);
CREATE TABLE `Sexo` (`IdSexo` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(50) NOT NULL);
CREATE TABLE `EstadoCivil` (`IdEstadoCivil` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(50) NOT NULL);
CREATE TABLE `Escolaridade` (`IdEscolaridade` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(100) NOT NULL);
CREATE TABLE `FuncionarioDependenteTipo` (`IdDependenteTipo` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(50) NOT NULL);
CREATE TABLE `FuncionarioMotivoInativacao` (`IdMotivoInativacao` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(100) NOT NULL, `Ativo` tinyint(1) NOT NULL);
CREATE TABLE `NotificacaoTipo` (`IdTipoNotificacao` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(100) NOT NULL, `Ativo` tinyint(1) NOT NULL, `PeriodoNotificacao` int NULL);

-- Empresa
CREATE TABLE `Empresa` (`IdEmpresa` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Nome` varchar(150) NOT NULL, `Cnpj` varchar(18) NOT NULL, `Ativo` tinyint(1) NOT NULL);
CREATE TABLE `Cargo` (`IdCargo` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(100) NOT NULL);
CREATE TABLE `Departamento` (`IdDepartamento` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(100) NOT NULL);
CREATE TABLE `EmpresaCargo` (`IdEmpresaCargo` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdEmpresa` int NOT NULL, `IdCargo` int NOT NULL);
CREATE TABLE `EmpresaDepartamento` (`IdEmpresaDepartamento` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdEmpresa` int NOT NULL, `IdDepartamento` int NOT NULL);

-- Funcionário
CREATE TABLE `Funcionario` (`IdFuncionario` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `NomeCompleto` varchar(150) NOT NULL, `Cpf` varchar(14) NOT NULL,
    `DataNascimento` datetime NULL, `IdSexo` int NULL, `IdEstadoCivil` int NULL, `IdEscolaridade` int NULL, `IdCidade` int NULL,
    `DataAdmissao` datetime NOT NULL, `Ativo` tinyint(1) NOT NULL, `IdMotivoInativacao` int NULL, `DataInativacao` datetime NULL);
CREATE TABLE `FuncionarioAfastamento` (`IdAfastamento` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdFuncionario` int NOT NULL, `DataInicio` datetime NOT NULL, `DataFim` datetime NULL, `Motivo` varchar(255) NOT NULL);
CREATE TABLE `FuncionarioDependente` (`IdDependente` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdFuncionario` int NOT NULL, `IdDependenteTipo` int NOT NULL, `Nome` varchar(150) NOT NULL, `DataNascimento` datetime NULL);
CREATE TABLE `FuncionarioExperiencia` (`IdExperiencia` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdFuncionario` int NOT NULL, `DataInicio` datetime NOT NULL, `DataLimite01` datetime NOT NULL, `DataLimite02` datetime NOT NULL, `IsEfetivado` tinyint(1) NOT NULL);
CREATE TABLE `FuncionarioFerias` (`IdFerias` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdFuncionario` int NOT NULL, `DataInicio` datetime NOT NULL, `DataFim` datetime NOT NULL);
CREATE TABLE `FuncionarioPosicao` (`IdPosicao` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdFuncionario` int NOT NULL, `IdEmpresaCargo` int NOT NULL, `IdEmpresaDepartamento` int NOT NULL,
    `DataInicio` datetime NOT NULL, `DataFim` datetime NULL, `Ativo` tinyint(1) NOT NULL, `IdPosicaoPai` int NULL);

-- Vale-transporte
CREATE TABLE `Funcionariovaletransportetipocartao` (`IdTipoCartao` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(100) NOT NULL, `Ativo` tinyint(1) NOT NULL);
CREATE TABLE `Funcionariovaletransporte` (`IdValeTransporte` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdFuncionario` int NOT NULL, `IdTipoCartao` int NOT NULL,
    `Codigo` varchar(50) NOT NULL, `Descricao` varchar(100) NOT NULL, `ValorDiario` decimal(10,2) NOT NULL, `Ativo` tinyint(1) NOT NULL);
CREATE TABLE `Recargavaletransporte` (`IdRecarga` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(100) NOT NULL, `DataInicio` datetime NOT NULL, `DataFim` datetime NOT NULL, `Ativo` tinyint(1) NOT NULL);
CREATE TABLE `Recargavaletransporteitem` (`IdRecargaItem` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdRecarga` int NOT NULL, `IdValeTransporte` int NOT NULL,
    `Valor` decimal(10,2) NOT NULL, `Margem` decimal(10,2) NOT NULL, `Saldo` decimal(10,2) NOT NULL, `Observacao` varchar(255) NULL, `IsRecarregado` tinyint(1) NOT NULL);

-- Usuários, acesso e notificações
CREATE TABLE `UsuarioPerfil` (`IdPerfil` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(100) NOT NULL);
CREATE TABLE `Permissao` (`IdPermissao` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `Descricao` varchar(100) NOT NULL, `DataCriacao` datetime NOT NULL);
CREATE TABLE `UsuarioPerfilPermissao` (`IdUsuarioPerfilPermissao` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdPerfil` int NOT NULL, `IdPermissao` int NOT NULL);
CREATE TABLE `UsuarioPerfilNotificacao` (`IdPerfilNotificacao` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdPerfil` int NOT NULL, `IdTipoNotificacao` int NOT NULL);
CREATE TABLE `Notificacao` (`IdNotificacao` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdUsuario` int NOT NULL, `IdTipoNotificacao` int NOT NULL,
    `Descricao` varchar(500) NOT NULL, `Data` datetime NOT NULL, `IsVisualizado` tinyint(1) NOT NULL);
CREATE TABLE `Log` (`IdLog` int NOT NULL AUTO_INCREMENT PRIMARY KEY, `IdUsuario` int NULL, `Data` datetime NOT NULL, `Tabela` varchar(100) NOT NULL, `Acao` varchar(50) NOT NULL, `Registro` longtext NOT NULL);

-- Linhas iniciais
INSERT INTO `Pais` (`IdPais`, `Nome`) VALUES (1, 'Brasil'), (2, 'Argentina');
INSERT INTO `Estado` (`IdEstado`, `IdPais`, `Nome`, `Sigla`) VALUES (1, 1, 'São Paulo', 'SP'), (2, 1, 'Rio de Janeiro', 'RJ'), (3, 1, 'Paraná', 'PR'), (4, 2, 'Buenos Aires', 'BA');
INSERT INTO `Cidade` (`IdCidade`, `IdEstado`, `Nome`) VALUES (1, 1, 'São Paulo'), (2, 1, 'Campinas'), (3, 2, 'Rio de Janeiro'), (4, 3, 'Curitiba');
INSERT INTO `Sexo` (`IdSexo`, `Descricao`) VALUES (1, 'Masculino'), (2, 'Feminino');
INSERT INTO `EstadoCivil` (`IdEstadoCivil`, `Descricao`) VALUES (1, 'Solteiro(a)'), (2, 'Casado(a)'), (3, 'Divorciado(a)'), (4, 'Viúvo(a)');
INSERT INTO `Escolaridade` (`IdEscolaridade`, `Descricao`) VALUES (1, 'Ensino Fundamental'), (2, 'Ensino Médio'), (3, 'Ensino Superior');
INSERT INTO `FuncionarioDependenteTipo` (`IdDependenteTipo`, `Descricao`) VALUES (1, 'Filho(a)'), (2, 'Cônjuge');
INSERT INTO `FuncionarioMotivoInativacao` (`IdMotivoInativacao`, `Descricao`, `Ativo`) VALUES (1, 'Pedido de demissão', 1), (2, 'Demissão', 1), (3, 'Aposentadoria', 0);
INSERT INTO `NotificacaoTipo` (`IdTipoNotificacao`, `Descricao`, `Ativo`, `PeriodoNotificacao`) VALUES
    (1, 'Férias', 1, 5), (2, 'Experiência vencimento (limite 02)', 1, 5), (3, 'Afastamento', 1, 5), (4, 'Experiência renovação (limite 01)', 1, 5);
INSERT INTO `UsuarioPerfil` (`IdPerfil`, `Descricao`) VALUES (1, 'Administrador');
-- Usuário inicial: admin / Foco@123 (hash gerado pelo PasswordHasher do Identity)
INSERT INTO `AspNetUsers` (`Id`, `UserName`, `NormalizedUserName`, `Email`, `NormalizedEmail`, `EmailConfirmed`, `PasswordHash`, `SecurityStamp`, `ConcurrencyStamp`,
    `PhoneNumberConfirmed`, `TwoFactorEnabled`, `LockoutEnabled`, `AccessFailedCount`, `IdPerfil`) VALUES
    (1, 'admin', 'ADMIN', 'admin@foco.local', 'ADMIN@FOCO.LOCAL', 1, 'AQAAAAIAAYagAAAAEBJyGAllumJFvmjnv9Zo05aaYJnGReT2JJYjrO5a3pF03JqdCJfTMwLSAe+0vIlzZQ==',
    'Q7ZJ5QYV4D3XGJ2ZK6O5W4M3N2L1P0AB', 'c3f1a7e2-5b8d-4f3a-9e61-2d7b0c4a8f19', 0, 0, 1, 0, 1);
